/*
 * Runs the feeding interaction. On entry it shows the shared fish at the pointer, and each update
 * keeps it there. On exit it either feeds the animal or hides the fish and plays a disappointed
 * animation. NurtureController supplies the pointer position and the eaten flag through write-only
 * setters before and during the state. Both are reset on exit so the next feed starts clean.
 */
using UnityEngine;
using System.Collections;

namespace Nurture
{
    /// <summary>
    /// Feeding bahavior of NurtureSystem
    /// </summary>
    public class NurtureFeedingState : State
    {
        private NurtureSystem m_System;
        private GameObject m_Fish;
        private GameObject m_FishFX;
        /// <summary>
        /// Set by NurtureController only when the fish is released over the character; read in
        /// OnExit.
        /// </summary>
        private bool m_IsFishEaten = false;
        private Vector3 m_PointerPosition = Vector3.zero;

        /// <summary>
        /// Write-only, so the state reads its own copy in OnEnter and OnUpdate.
        /// </summary>
        public Vector3 PointerPosition { set { m_PointerPosition = value; } }
        public bool IsFishEaten { set { m_IsFishEaten = value; } }

        public NurtureFeedingState(GameObject i_Owner) : base (i_Owner)
        {
            m_System = Owner.GetComponent<NurtureSystem>();

        }

        public override void OnEnter()
        {
            base.OnEnter();
            InitFish();
        }

        private void InitFish()
        {
            m_Fish = m_System.m_Fish;
            // Positioned before it is activated, so it appears directly under the pointer.
            m_Fish.transform.position = m_PointerPosition;

            m_FishFX = m_System.m_FishFX;
            m_Fish.SetActive(true);

            ProgressionManager.SeaAnimal l_animal_progression = m_System.m_Context.m_Character.SeaAnimal;

            // The energy effect is hidden when energy is already 1 or more, and shown otherwise.
            if(l_animal_progression.m_Energy >= 1.0f)
            {
                m_FishFX.SetActive(false);
            }
            else
            { 
                m_FishFX.SetActive(true);
            }
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
            // The fish is moved to the last position the controller supplied, once per update.
            m_Fish.transform.position = m_PointerPosition;
        }

        public override void OnExit()
        {
            base.OnExit();
            m_System.m_Context.m_Character.m_Animator.SetBool("Eager", false);

            if(m_IsFishEaten)
            {
                ProgressionManager.SeaAnimal l_animal_progression = m_System.m_Context.m_Character.SeaAnimal;
                AnimalType l_current_animal = l_animal_progression.m_AnimalType;

                // Food is spent and energy added only when energy is not exactly 1 and some food
                // remains. The new food count is clamped to 0 to 10000, so 5 becomes 4.
                if(l_animal_progression.m_Energy != 1.0f && Singleton<ProfileManager>.Instance.Food > 0)
                {
                    Singleton<ProfileManager>.Instance.Food = Mathf.Clamp(Singleton<ProfileManager>.Instance.Food - 1, 0, 10000);
                    Singleton<ProgressionManager>.Instance.ModifySeaAnimalEnergy(l_current_animal, Singleton<GameplayValues>.Instance.m_EnergyGain_DolphinFood);
                }

                if(m_System.m_OnFishEat != null) m_System.m_OnFishEat();
                m_System.m_Context.m_Character.StartFeed();

                // State is not a MonoBehaviour, so the coroutine runs on the NurtureSystem
                // component.
                m_System.StartCoroutine(DelayDeactivateFish());
                // The fish is moved next to the character, 0.3 up and 0.5 to the right, until the
                // delayed hide or OnFinishEat hides it.
                m_Fish.transform.position = m_System.m_Context.m_Character.transform.position + (Vector3.up * 0.3f) + (Vector3.right * 0.5f);
            }
            else
            {
                m_Fish.SetActive(false);
                m_System.m_Context.m_Character.m_Animator.SetTrigger("Disapointed");
            }

            // Reset so a later feed does not reuse this pointer or eaten flag.
            m_PointerPosition = Vector3.zero;
            m_IsFishEaten = false;
        }

        /// <summary>
        /// Waits frame by frame until the character's machine reaches PREFEED, then waits 0.3
        /// seconds more before hiding the fish.
        /// </summary>
        public IEnumerator DelayDeactivateFish()
        {
            while(m_System.m_Context.m_Character.m_SM.CurrentState != (int) NurtureCharacter.States.PREFEED)
            {
                yield return null;
            }

            yield return new WaitForSeconds(0.3f);
            m_Fish.SetActive(false);
        }
    }
}
