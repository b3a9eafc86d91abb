using System;
using System.Collections.Generic;

namespace DRAVATRO_StateMachine
{
    /// <summary>
    /// States are ints, each with callbacks by CallbackType. SetState runs the old state's UNLOAD
    /// callbacks, then the new state's LOAD callbacks; OnUpdate and OnLateUpdate run the current
    /// state's UPDATE and LATE_UPDATE callbacks.
    /// </summary>
    public class StateMachine
    {
        public enum CallbackType
        {
            LOAD,
            UPDATE,
            LATE_UPDATE,
            UNLOAD,
        }

        Dictionary<int, Dictionary<CallbackType, Action>> m_States = new Dictionary<int, Dictionary<CallbackType, Action>>();

        /// <summary>
        /// -1 until the first SetState.
        /// </summary>
        public int CurrentState { get; private set; } = -1;

        public void AddState(int i_State)
        {
            m_States[i_State] = new Dictionary<CallbackType, Action>();
        }

        public void AddCallback(int i_State, CallbackType i_Type, Action i_Callback)
        {
            Action l_callbacks;
            m_States[i_State].TryGetValue(i_Type, out l_callbacks);
            m_States[i_State][i_Type] = l_callbacks + i_Callback;
        }

        public void SetState(int i_State)
        {
            Run(CurrentState, CallbackType.UNLOAD);
            CurrentState = i_State;
            Run(CurrentState, CallbackType.LOAD);
        }

        public void OnUpdate()
        {
            Run(CurrentState, CallbackType.UPDATE);
        }

        public void OnLateUpdate()
        {
            Run(CurrentState, CallbackType.LATE_UPDATE);
        }

        void Run(int i_State, CallbackType i_Type)
        {
            Dictionary<CallbackType, Action> l_state;
            Action l_callbacks;
            if (m_States.TryGetValue(i_State, out l_state) && l_state.TryGetValue(i_Type, out l_callbacks))
                l_callbacks();
        }
    }
}
