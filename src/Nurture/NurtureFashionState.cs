/*
 * Fashion mode of NurtureSystem: the character's control is locked while the state is active and
 * unlocked on exit. The constructor reads NurtureSystem from the owner, so the owner must carry
 * that component.
 */
using UnityEngine;

namespace Nurture
{
    /// <summary>
    /// Fashion mode of the nurture system; locks the character's control.
    /// </summary>
    public class NurtureFashionState : State
    {
        private NurtureSystem m_System;

        public NurtureFashionState(GameObject i_Owner) : base (i_Owner)
        {
            m_System = Owner.GetComponent<NurtureSystem>();
        }

        public override void OnEnter()
        {
            base.OnEnter();

            NurtureCharacter l_Animal = m_System.m_Context.m_Character;
            // Blocks OnFishTaken in NurtureController, which needs control to be unlocked.
            l_Animal.LockControl = true;
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
        }

        public override void OnExit()
        {
            base.OnExit();
            NurtureCharacter l_Animal = m_System.m_Context.m_Character;
            l_Animal.LockControl = false;
        }
    }
}
