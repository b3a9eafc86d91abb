using UnityEngine;

namespace Nurture
{
    /// <summary>
    /// The camera follows the animal at its own speed.
    /// </summary>
    public class CameraIdleState : State
    {
        private NurtureCamera m_Camera;

        public CameraIdleState(GameObject i_Owner) : base (i_Owner)
        {
            m_Camera = Owner.GetComponent<NurtureCamera>();
        }

        public override void OnLateUpdate()
        {
            base.OnLateUpdate();
            m_Camera.SmoothFollowAnimal();
        }
    }

    /// <summary>
    /// While the animal walks the camera follows it; SmoothFollowAnimal scales the step by the
    /// animal's speed in this state.
    /// </summary>
    public class CameraDelayState : CameraIdleState
    {
        public CameraDelayState(GameObject i_Owner) : base (i_Owner)
        {
        }
    }

    /// <summary>
    /// Moves the camera to Target at FadeSpeed; on arrival the camera goes to NextState and
    /// m_OnFadeInEnd is raised with it.
    /// </summary>
    public class CameraFadeInState : State
    {
        public Vector3 Target;
        public int NextState;

        private NurtureCamera m_Camera;

        public CameraFadeInState(GameObject i_Owner) : base (i_Owner)
        {
            m_Camera = Owner.GetComponent<NurtureCamera>();
        }

        public override void OnEnter()
        {
            base.OnEnter();
            if (m_Camera.m_OnFadeInStart != null)
                m_Camera.m_OnFadeInStart();
        }

        public override void OnLateUpdate()
        {
            base.OnLateUpdate();
            m_Camera.transform.position = Vector3.MoveTowards(m_Camera.transform.position, Target, m_Camera.FadeSpeed * Time.deltaTime);

            if (m_Camera.transform.position == Target)
            {
                m_Camera.m_SM.SetState(NextState);
                if (m_Camera.m_OnFadeInEnd != null)
                    m_Camera.m_OnFadeInEnd(NextState);
            }
        }
    }

    /// <summary>
    /// The camera holds still while the outfit is changed.
    /// </summary>
    public class CameraFashionState : State
    {
        public CameraFashionState(GameObject i_Owner) : base (i_Owner)
        {
        }
    }
}
