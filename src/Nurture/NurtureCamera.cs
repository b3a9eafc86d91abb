/*
 * Moves the camera along X toward the animal's last reported X, through a four-state machine of
 * idle, fade-in, delay and fashion states. NurtureSystem subscribes the OnAnimal* handlers to the
 * character's movement events. A move start switches to DELAY and marks the camera unsynced, and
 * each move updates the follow target. SmoothFollowAnimal marks the camera synced again once a
 * call leaves its position unchanged. FadeIn hands a target and a follow-up state to the fade-in
 * state before switching to it. InOffset bounds movement to ±m_MaxOffset around the X the camera
 * had at Start.
 */
using UnityEngine;

namespace Nurture 
{
    /// <summary>
    /// Move the camera following the character
    /// </summary>
    public class NurtureCamera : MonoBehaviour
    {
        /// <summary>
        /// Each value is both the index into m_States and the state id registered with m_SM.
        /// </summary>
        public enum States : int
        {
            IDLE,
            FADEIN,
            DELAY,
            FASHION
        };
        /// <summary>
        /// OnFadeInEnd carries the state index that was passed to FadeIn as nextState.
        /// </summary>
        public delegate void OnFadeInStart();
        public delegate void OnFadeInEnd(int i_NextState);
        public delegate void OnCameraSync();
        public delegate void OnCameraUnsync();
        public OnFadeInStart m_OnFadeInStart;
        public OnFadeInEnd m_OnFadeInEnd;
        /// <summary>
        /// Captured in Start; it is the centre of the X range that InOffset allows.
        /// </summary>
        private Vector3 m_StartPosition;

        public NurtureCharacter m_Character;
        private Camera m_Camera;
        public OnCameraSync m_OnCameraSync;
        public OnCameraUnsync m_OnCameraUnsync;

        /// <summary>
        /// The maximum distance between the camera position and the animal. On distance X.
        /// </summary>
        /// <value>The maximum offset.</value>
        public float m_MaxOffset = 15.0f;
        /// <summary>
        /// The distance of the animal to the camera, when the camera should move quickly to catch up if the animal moves too fast
        /// </summary>
        public float m_MoveDelayOffset = 2.0f;
        /// <summary>
        /// Speed of the camera movement
        /// </summary>
        public float m_Speed = 1.0f;
        /// <summary>
        /// Base speed while in DELAY, scaled in SmoothFollowAnimal by the character's current
        /// speed.
        /// </summary>
        public float m_DelaySpeed = 1.0f;
        public float FadeSpeed = 5.0f;

        public DRAVATRO_StateMachine.StateMachine m_SM = new DRAVATRO_StateMachine.StateMachine();
        /// <summary>
        /// One slot per States value, filled in InitSM.
        /// </summary>
        private State[] m_States = new State[4];

        /// <summary>
        /// The last position of the animal, so the camera will be able to following it.
        /// </summary>
        private Vector3      m_AnimalPosition  = Vector3.zero;

        // Private
        private bool m_CameraSync = true;

        /// <summary>
        /// Exposes the Camera component found in Awake.
        /// </summary>
        public Camera Camera { get { return m_Camera; } }
        public Vector3 StartPosition { get { return m_StartPosition; } }
        public Vector3 AnimalPosition { get { return m_AnimalPosition; } }

        /// <summary>
        /// The state objects and callbacks are built in Awake, which runs before any Start, so
        /// FadeIn and GetState already work when other components start.
        /// </summary>
        void Awake()
        {
            m_Camera = GetComponent<Camera>();
            InitSM();
        }

        void Start () 
        {
            // Taken after scene setup, so m_MaxOffset is measured from wherever the camera begins.
            m_StartPosition = transform.position;
            m_Character = FindObjectOfType<NurtureCharacter>();
        }

        /// <summary>
        /// The machine's late-update step is the only per-frame callback the camera states
        /// register, and it is driven here from Update.
        /// </summary>
        void Update()
        {
            m_SM.OnLateUpdate();
        }

        /// <summary>
        /// Builds each state object, registers its id, then hooks OnEnter, OnLateUpdate and OnExit
        /// to LOAD, LATE_UPDATE and UNLOAD. IDLE is selected only after all of this is registered.
        /// </summary>
        private void InitSM()
        {
            m_States[(int) States.IDLE]     = new CameraIdleState(gameObject);
            m_States[(int) States.FADEIN]   = new CameraFadeInState(gameObject);
            m_States[(int) States.DELAY]    = new CameraDelayState(gameObject);
            m_States[(int) States.FASHION]  = new CameraFashionState(gameObject);

            m_SM.AddState((int) States.IDLE);
            m_SM.AddState((int) States.FADEIN);
            m_SM.AddState((int) States.DELAY);
            m_SM.AddState((int) States.FASHION);

            m_SM.AddCallback((int) States.IDLE, DRAVATRO_StateMachine.StateMachine.CallbackType.LOAD, m_States[(int) States.IDLE].OnEnter);
            m_SM.AddCallback((int) States.IDLE, DRAVATRO_StateMachine.StateMachine.CallbackType.LATE_UPDATE, m_States[(int) States.IDLE].OnLateUpdate);
            m_SM.AddCallback((int) States.IDLE, DRAVATRO_StateMachine.StateMachine.CallbackType.UNLOAD, m_States[(int) States.IDLE].OnExit);

            m_SM.AddCallback((int) States.FADEIN, DRAVATRO_StateMachine.StateMachine.CallbackType.LOAD, m_States[(int) States.FADEIN].OnEnter);
            m_SM.AddCallback((int) States.FADEIN, DRAVATRO_StateMachine.StateMachine.CallbackType.LATE_UPDATE, m_States[(int) States.FADEIN].OnLateUpdate);
            m_SM.AddCallback((int) States.FADEIN, DRAVATRO_StateMachine.StateMachine.CallbackType.UNLOAD, m_States[(int) States.FADEIN].OnExit);

            m_SM.AddCallback((int) States.DELAY, DRAVATRO_StateMachine.StateMachine.CallbackType.LOAD, m_States[(int) States.DELAY].OnEnter);
            m_SM.AddCallback((int) States.DELAY, DRAVATRO_StateMachine.StateMachine.CallbackType.LATE_UPDATE, m_States[(int) States.DELAY].OnLateUpdate);
            m_SM.AddCallback((int) States.DELAY, DRAVATRO_StateMachine.StateMachine.CallbackType.UNLOAD, m_States[(int) States.DELAY].OnExit);

            m_SM.AddCallback((int) States.FASHION, DRAVATRO_StateMachine.StateMachine.CallbackType.LOAD, m_States[(int) States.FASHION].OnEnter);
            m_SM.AddCallback((int) States.FASHION, DRAVATRO_StateMachine.StateMachine.CallbackType.LATE_UPDATE, m_States[(int) States.FASHION].OnLateUpdate);
            m_SM.AddCallback((int) States.FASHION, DRAVATRO_StateMachine.StateMachine.CallbackType.UNLOAD, m_States[(int) States.FASHION].OnExit);

            m_SM.SetState((int) States.IDLE);
        }

        /// <summary>
        /// Indexes the array directly, so an index outside 0 to 3 throws IndexOutOfRangeException.
        /// </summary>
        public State GetState(int i_State)
        {
            return m_States[i_State];
        }

        /// <summary>
        /// Moves toward AnimalPosition by at most one step per call. In DELAY the step is
        /// m_DelaySpeed × deltaTime × clamp(speed × 2, 0, 1). For example, with m_DelaySpeed 1,
        /// deltaTime 0.02 and character speed 0.25, the step is 0.02 × 0.5 = 0.01 units, and any
        /// speed of 0.5 or more gives the full 0.02. In other states the step is m_Speed ×
        /// deltaTime.
        /// </summary>
        public void SmoothFollowAnimal()
        {
            Vector3 l_last_pos = this.transform.position;
            if(m_SM.CurrentState == (int) States.DELAY)
            {
                this.transform.position = Vector3.MoveTowards(this.transform.position, AnimalPosition, m_DelaySpeed * Time.deltaTime * Mathf.Clamp(this.m_Character.m_CurrentSpeed * 2.0f, 0.0f, 1.0f));
            }
            else
            {
                this.transform.position = Vector3.MoveTowards(this.transform.position, AnimalPosition, m_Speed * Time.deltaTime);
            }
            // An unchanged position means the camera has reached the target. The sync callback
            // fires once, on the change from unsynced to synced.
            if(l_last_pos == this.transform.position && !this.m_CameraSync)
            {
                this.m_CameraSync = true;
                if(this.m_OnCameraSync != null)
                    this.m_OnCameraSync();
            }
        }

        /// <summary>
        /// The target and next state are written into the fade-in state before switching, so its
        /// handlers can read them once the state is active.
        /// </summary>
        public void FadeIn(Vector3 target, int nextState)
        {
            ((CameraFadeInState) m_States[(int) States.FADEIN]).NextState = nextState;
            ((CameraFadeInState) m_States[(int) States.FADEIN]).Target = target;
            m_SM.SetState((int)States.FADEIN);
        }

        /// <summary>
        /// True when the camera's X lies in the inclusive range [start.x − m_MaxOffset, start.x +
        /// m_MaxOffset]. With a start X of 0 and a max of 15, that range is −15 to 15.
        /// </summary>
        public bool InOffset()
        {
            float l_offset_min = this.StartPosition.x - this.m_MaxOffset;
            float l_offset_max = this.StartPosition.x + this.m_MaxOffset;
            if(this.transform.position.x >= l_offset_min)
            {
                if(this.transform.position.x <= l_offset_max)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same range test for an arbitrary point; only its X is checked.
        /// </summary>
        public bool InOffset(Vector3 position)
        {
            float l_offset_min = this.StartPosition.x - this.m_MaxOffset;
            float l_offset_max = this.StartPosition.x + this.m_MaxOffset;

            if(position.x >= l_offset_min && position.x <= l_offset_max)
            {
                return true;
            }

            return false;
        }

        // === EVENTS

        public void OnAnimalMoveStart(NurtureCharacter i_Animal)
        {
            // The unsync callback fires only when the camera was synced, so repeated move starts
            // while already unsynced do not fire it again.
            m_SM.SetState((int) States.DELAY);
            if(m_OnCameraUnsync != null && m_CameraSync)
                m_OnCameraUnsync();
            this.m_CameraSync = false;
        }
        public void OnAnimalMove(NurtureCharacter i_Animal)
        {
            // Only the animal's X is followed; the camera keeps its own Y and Z.
            this.m_AnimalPosition = new Vector3(i_Animal.transform.position.x, transform.position.y, transform.position.z);
        }
        public void OnAnimalMoveEnd(NurtureCharacter i_Animal)
        {
            // Only the state changes here; m_CameraSync stays false until SmoothFollowAnimal sees
            // the camera stop.
            m_SM.SetState((int) States.IDLE);
        }
    }
}
