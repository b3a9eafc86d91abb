/*
 * Idle state of NurtureSystem; every hook only calls the base State behaviour.
 */
using UnityEngine;

namespace Nurture
{
    /// <summary>
    /// Idle state from NurtureSystem
    /// </summary>
    public class NurtureIdleState : State
    {
        public NurtureIdleState(GameObject i_Owner) : base (i_Owner)
        {
        }

        public override void OnEnter()
        {
            base.OnEnter();
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
        }

        public override void OnExit()
        {
            base.OnExit();
        }
    }
}
