/*
 * Runs the nurture scene as a singleton. A three-state machine (idle, feed, fashion) is built in
 * Awake and stepped in Update. Start spawns the current sea animal from progression data and
 * attaches it to the context and the fashion manager. It then wires the character's movement
 * events to the camera and the camera's fade-in end to the controller. Listeners are removed in
 * OnDestroy, guarded against objects that were never set or are already gone.
 */
using UnityEngine;
using DRAVATRO_StateMachine;
using DRAVATRO_Window;

namespace Nurture
{
    /// <summary>
    /// Main StateMachine for Interacting/Nurturing
    /// </summary>
    public class NurtureSystem : Singleton<NurtureSystem>
    {
        /// <summary>
        /// Each value is both the index into m_States and the state id registered with m_SM.
        /// </summary>
        public enum States : int
        {
            IDLE, // 0
            FEED, // 1
            FASHION // 2
        };

        public delegate void OnFishEat();
        public NurtureContext m_Context;
        public NurtureController m_Controller;
        public NurtureCamera m_Camera;
        public NurturePool m_Pool;
        public FashionManager m_FashionManager;

        public StateMachine m_SM        = new StateMachine();
        /// <summary>
        /// One slot per States value, filled in InitSM.
        /// </summary>
        private State[] m_States        = new State[3];

        /// <summary>
        /// Read by NurtureController when it computes a walk goal.
        /// </summary>
        public bool m_DepthLock;

        [Tooltip("The animal will look at this object when doing nothing.")]
        public GameObject m_ObjectToLook;

        [Tooltip("Didn't your mother tell you to not touch strange buttons?")]
        public bool m_DoNOTClickHere = true;

        /// <summary>
        /// Shared with the feeding states, which position, show and hide it.
        /// </summary>
        public GameObject m_Fish;
        public GameObject m_FishFX;
        public OnFishEat m_OnFishEat;

        /// <summary>
        /// The base singleton Awake runs first, then the state machine is built, so other
        /// components can query states from their own Start.
        /// </summary>
        public override void Awake()
        {
            base.Awake();
            InitSM();
        }

        void Start()
        {
            // The fish stays hidden until a feed starts.
            m_Fish.SetActive(false);
            m_FashionManager = Singleton<FashionManager>.Instance;

            // The nurture window is opened only when this flag is true.
            if(m_DoNOTClickHere)
                WindowManager.Instance.AddWindow(WindowID.ID.NurtureWindow, null);
        
            // The spawned animal is turned 180° around Y and handed both to the context and to the
            // fashion manager.
            ProgressionManager.SeaAnimal l_animal_progression = Singleton<ProgressionManager>.Instance.GetSeaAnimal(ProgressionManager.m_CurrentAnimalType);
           
            GameObject l_Animal = l_animal_progression.Data.nurturingObject.Instantiate();
            l_Animal.transform.rotation = Quaternion.Euler(new Vector3(0.0f, 180.0f, 0.0f));
            m_Context.m_Character = l_Animal.GetComponent<NurtureCharacter>();
            m_Context.m_Character.SeaAnimal = l_animal_progression;

            m_FashionManager.m_Character = l_Animal.GetComponent<FashionCharacter>();

            // The listeners need the character spawned above. OnAnimalMove then seeds the camera's
            // follow target with the animal's X before any movement happens.
            InitListeners();
            m_Camera.OnAnimalMove(m_Context.m_Character);
        }

        void Update()
        {
            // Only the UPDATE callbacks are registered for these states, so this drives their
            // OnUpdate.
            m_SM.OnUpdate();
        }

        /// <summary>
        /// Only removes the listeners added in InitListeners.
        /// </summary>
        public override void OnDestroy()
        {
            RemoveListeners();
        }

        /// <summary>
        /// Creates each state object, registers its id and hooks OnEnter, OnUpdate and OnExit to
        /// LOAD, UPDATE and UNLOAD; IDLE is selected last.
        /// </summary>
        private void InitSM()
        {
            m_States[(int) States.IDLE]     = new NurtureIdleState(gameObject);
            m_States[(int) States.FEED]     = new NurtureFeedingState(gameObject);
            m_States[(int) States.FASHION]     = new NurtureFashionState(gameObject);
            
            m_SM.AddState((int) States.IDLE);
            m_SM.AddState((int) States.FEED);
            m_SM.AddState((int) States.FASHION);

            m_SM.AddCallback((int) States.IDLE, StateMachine.CallbackType.LOAD, m_States[(int) States.IDLE].OnEnter);
            m_SM.AddCallback((int) States.IDLE, StateMachine.CallbackType.UPDATE, m_States[(int) States.IDLE].OnUpdate);
            m_SM.AddCallback((int) States.IDLE, StateMachine.CallbackType.UNLOAD, m_States[(int) States.IDLE].OnExit);

            m_SM.AddCallback((int) States.FEED, StateMachine.CallbackType.LOAD, m_States[(int) States.FEED].OnEnter);
            m_SM.AddCallback((int) States.FEED, StateMachine.CallbackType.UPDATE, m_States[(int) States.FEED].OnUpdate);
            m_SM.AddCallback((int) States.FEED, StateMachine.CallbackType.UNLOAD, m_States[(int) States.FEED].OnExit);

            m_SM.AddCallback((int) States.FASHION, StateMachine.CallbackType.LOAD, m_States[(int) States.FASHION].OnEnter);
            m_SM.AddCallback((int) States.FASHION, StateMachine.CallbackType.UPDATE, m_States[(int) States.FASHION].OnUpdate);
            m_SM.AddCallback((int) States.FASHION, StateMachine.CallbackType.UNLOAD, m_States[(int) States.FASHION].OnExit);

            m_SM.SetState((int) States.IDLE);
        }

        /// <summary>
        /// Indexes the array directly, so an index outside 0 to 2 throws IndexOutOfRangeException.
        /// </summary>
        public State GetState(int i_State)
        {
            return m_States[i_State];
        }

        private void InitListeners()
        {
            m_Context.m_Character.m_OnMoveStart += m_Camera.OnAnimalMoveStart;
            m_Context.m_Character.m_OnMove += m_Camera.OnAnimalMove;
            m_Context.m_Character.m_OnMoveEnd += m_Camera.OnAnimalMoveEnd;
            m_Context.m_Character.m_OnEatFinish += OnFinishEat;
            // Lets the controller unlock the character when a fade-in ends in the idle state.
            m_Camera.m_OnFadeInEnd += m_Controller.OnCameraFadeInEnd;
            
            // Equipping an item on the fashion character starts the character's customize
            // animation.
            m_FashionManager.m_Character.m_OnEquip += m_Context.m_Character.OnCustomizeAnimationStart;

            m_Context.m_Character.ObjectToLook = m_ObjectToLook.transform;
        }

        private void RemoveListeners()
        {
            // The guards cover destruction before Start has spawned the character, or after the
            // referenced objects are gone.
            if(m_Context != null && m_Context.m_Character != null && m_Camera != null)
            {
                m_Context.m_Character.m_OnMoveStart -= m_Camera.OnAnimalMoveStart;
                m_Context.m_Character.m_OnMove -= m_Camera.OnAnimalMove;
                m_Context.m_Character.m_OnMoveEnd -= m_Camera.OnAnimalMoveEnd;
                m_Context.m_Character.m_OnEatFinish -= OnFinishEat;
                m_Camera.m_OnFadeInEnd -= m_Controller.OnCameraFadeInEnd;

                if(m_FashionManager != null && m_FashionManager.m_Character != null)
                    m_FashionManager.m_Character.m_OnEquip -= m_Context.m_Character.OnCustomizeAnimationStart;
            }
        }

        /// <summary>
        /// Hides the fish when eating finishes, whether or not the delayed hide has run yet, and
        /// lets the animal walk again.
        /// </summary>
        private void OnFinishEat()
        {
            this.m_Fish.SetActive(false);
            m_Controller.m_FeedLock = false;
        }
    }
}
