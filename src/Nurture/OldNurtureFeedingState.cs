/*
 * Earlier feeding state: entering it spends one food, adds energy to the current animal, starts
 * the character's feed and shows the fish; exiting hides the fish.
 */
using UnityEngine;
using DRAVATRO_StateMachine;

namespace Nurture 
{
    public class OldNurtureFeedingState : State
    {
        private NurtureSystem m_System;
        private GameObject m_Fish;

        public OldNurtureFeedingState(GameObject i_Owner) : base (i_Owner)
        {
            m_System = Owner.GetComponent<NurtureSystem>();
        }

        public override void OnEnter()
        {
            base.OnEnter();

            AnimalType l_current_animal = m_System.m_Context.m_Character.SeaAnimal.m_AnimalType;
            
            // Food is spent as soon as the state is entered, with no check on the current amount.
            Singleton<ProfileManager>.Instance.Food--;
            // The energy gain comes from the shared gameplay values, the same value
            // NurtureFeedingState uses.
            Singleton<ProgressionManager>.Instance.ModifySeaAnimalEnergy(l_current_animal, Singleton<GameplayValues>.Instance.m_EnergyGain_DolphinFood);

            m_System.m_Context.m_Character.OnFeedStart();
            InitFish();
        }

        private void InitFish()
        {
            m_Fish = m_System.m_Fish;
            m_Fish.SetActive(true);
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
        }

        public override void OnExit()
        {
            base.OnExit();
            m_Fish.SetActive(false);
        }
    }
}
