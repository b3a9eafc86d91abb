/*
 * Drives the animal through a four-state machine that Awake builds. Each frame, Update adds the
 * frame time to a shared timer and runs the current state's update. Walking speeds up toward a
 * goal until the animal reaches it. Feeding passes through timed PREFEED and EAT stages before
 * returning to IDLE. Callers set goals or start feeding, and the delegates report how the walk and
 * the meal are going.
 */
using UnityEngine;
using DRAVATRO_StateMachine;

namespace Nurture
{
    /// <summary>
    /// The sea animal of the nurture scene: it walks to a goal while its control is unlocked and
    /// eats the fish it is fed.
    /// </summary>
    public class NurtureCharacter : MonoBehaviour
    {
        /// <summary>
        /// State-machine ids of the animal: eating goes PREFEED, then EAT, then back to IDLE.
        /// </summary>
        public enum States : int
        {
            IDLE,
            MOVE,
            PREFEED,
            EAT
        };

        public delegate void OnMoveEvent(NurtureCharacter i_Character);
        public delegate void OnEatFinish();

        public OnMoveEvent m_OnMoveStart;
        public OnMoveEvent m_OnMove;
        public OnMoveEvent m_OnMoveEnd;
        public OnEatFinish m_OnEatFinish;

        public Animator m_Animator;

        [Tooltip("A fish released over this collider is eaten.")]
        public Collider m_Input;

        [Tooltip("Units per second at full speed.")]
        public float m_MaxSpeed = 2.0f;
        [Tooltip("Share of full speed gained per second when walking.")]
        public float m_Acceleration = 2.0f;
        public float m_PreFeedTime = 0.5f;
        public float m_EatTime = 1.5f;

        /// <summary>
        /// Share of full speed, from 0 to 1.
        /// </summary>
        public float m_CurrentSpeed = 0.0f;

        public StateMachine m_SM = new StateMachine();

        private Vector3 m_Goal;
        /// <summary>
        /// Seconds spent in the current feeding stage. StartEating and NextStateAfter reset it to
        /// zero, and Update adds to it in every state.
        /// </summary>
        private float m_StateTime;

        public ProgressionManager.SeaAnimal SeaAnimal { get; set; }
        public bool LockControl { get; set; }
        public Transform ObjectToLook { get; set; }

        void Awake()
        {
            m_Animator = GetComponent<Animator>();

            m_SM.AddState((int) States.IDLE);
            m_SM.AddState((int) States.MOVE);
            m_SM.AddState((int) States.PREFEED);
            m_SM.AddState((int) States.EAT);

            m_SM.AddCallback((int) States.MOVE, StateMachine.CallbackType.UPDATE, UpdateMove);
            // EndMove runs whenever MOVE is left, whether the goal was reached or feeding cut in,
            // so the speed drops to zero whichever way the walk ends.
            m_SM.AddCallback((int) States.MOVE, StateMachine.CallbackType.UNLOAD, EndMove);
            m_SM.AddCallback((int) States.PREFEED, StateMachine.CallbackType.LOAD, StartEating);
            // PREFEED waits m_PreFeedTime and EAT waits m_EatTime; with the defaults of 0.5 and
            // 1.5, a meal takes about 2 seconds before the animal is back in IDLE.
            m_SM.AddCallback((int) States.PREFEED, StateMachine.CallbackType.UPDATE, () => NextStateAfter(m_PreFeedTime, States.EAT));
            m_SM.AddCallback((int) States.EAT, StateMachine.CallbackType.UPDATE, () => NextStateAfter(m_EatTime, States.IDLE));
            m_SM.AddCallback((int) States.EAT, StateMachine.CallbackType.UNLOAD, FinishEating);

            // Leaving state -1 runs no UNLOAD, because no state -1 is registered, so this only
            // enters IDLE, which has no callbacks.
            m_SM.SetState((int) States.IDLE);
        }

        void Update()
        {
            m_StateTime += Time.deltaTime;
            m_SM.OnUpdate();
        }

        /// <summary>
        /// Starts walking to i_Goal, or moves the goal of the walk under way. Refused while control
        /// is locked or while eating.
        /// </summary>
        public void OnMoveStart(Vector3 i_Goal)
        {
            // A tap cannot cut a meal short; a new walk can only begin once EAT has returned to
            // IDLE.
            if (LockControl || m_SM.CurrentState == (int) States.PREFEED || m_SM.CurrentState == (int) States.EAT)
                return;

            m_Goal = i_Goal;

            // If the animal is already walking, only the goal changes, so its speed keeps building
            // and m_OnMoveStart is not raised again.
            if (m_SM.CurrentState != (int) States.MOVE)
            {
                m_SM.SetState((int) States.MOVE);
                if (m_OnMoveStart != null)
                    m_OnMoveStart(this);
            }
        }

        /// <summary>
        /// Moves the goal of the walk under way.
        /// </summary>
        public void OnMoveExecute(Vector3 i_Goal)
        {
            if (!LockControl && m_SM.CurrentState == (int) States.MOVE)
                m_Goal = i_Goal;
        }

        public void StartFeed()
        {
            // Neither LockControl nor the current state is checked. From MOVE, EndMove stops the
            // walk first. Inside PREFEED, StartEating runs again and restarts the timer. From EAT,
            // FinishEating raises m_OnEatFinish for the meal that was cut off.
            m_SM.SetState((int) States.PREFEED);
        }

        public void OnFeedStart()
        {
            StartFeed();
        }

        /// <summary>
        /// Handler of FashionCharacter.m_OnEquip.
        /// </summary>
        public void OnCustomizeAnimationStart()
        {
            m_Animator.SetTrigger("Customize");
        }

        private void UpdateMove()
        {
            // The speed share ramps up linearly. At an acceleration of 2 it goes from 0 to full in
            // 0.5 s, for example 0.0667 after one 1/30 s frame, and Clamp01 caps it at 1.
            m_CurrentSpeed = Mathf.Clamp01(m_CurrentSpeed + m_Acceleration * Time.deltaTime);
            m_Animator.SetFloat("Speed", m_CurrentSpeed);
            // MoveTowards caps the step, so the animal cannot overshoot the goal. At the full 2
            // units per second, one 1/30 s frame moves it about 0.067 units.
            transform.position = Vector3.MoveTowards(transform.position, m_Goal, m_MaxSpeed * m_CurrentSpeed * Time.deltaTime);

            if (m_OnMove != null)
                m_OnMove(this);

            // MoveTowards returns the goal itself once the remaining distance fits within one
            // step, so the animal arrives on that frame.
            if (transform.position == m_Goal)
                m_SM.SetState((int) States.IDLE);
        }

        private void EndMove()
        {
            m_CurrentSpeed = 0.0f;
            m_Animator.SetFloat("Speed", 0.0f);

            if (m_OnMoveEnd != null)
                m_OnMoveEnd(this);
        }

        private void StartEating()
        {
            m_StateTime = 0.0f;
            m_Animator.SetTrigger("Eat");
        }

        private void NextStateAfter(float i_Time, States i_Next)
        {
            // This is checked once per frame, so the switch happens on the first frame the timer
            // reaches i_Time, which can be up to one frame late.
            if (m_StateTime >= i_Time)
            {
                // The timer is zeroed here so the next stage counts from its own start, since EAT
                // has no LOAD callback to reset it.
                m_StateTime = 0.0f;
                m_SM.SetState((int) i_Next);
            }
        }

        private void FinishEating()
        {
            // This runs while EAT unloads, so handlers still see CurrentState as EAT.
            if (m_OnEatFinish != null)
                m_OnEatFinish();
        }
    }
}
