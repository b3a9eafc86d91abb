using System;

/// <summary>
/// The place of the game the player is in. A change runs the Exit callbacks of the current state,
/// with NextState already set, and once the next place has loaded, its Enter callbacks.
/// </summary>
public class Gameflow : Singleton<Gameflow>
{
    public enum GameState
    {
        None,
        Park,
        TestCustomMinigame,
        PlayCustomMinigame,
    }

    public enum CallbackType
    {
        Enter,
        Exit,
    }

    Action<GameState, CallbackType> m_AnyState = null;

    public GameState CurrentState { get; private set; } = GameState.None;
    public GameState NextState { get; private set; } = GameState.None;

    public void RegisterCallbackAnyState(Action<GameState, CallbackType> i_Callback)
    {
        m_AnyState += i_Callback;
    }

    public void UnregisterCallbackAnyState(Action<GameState, CallbackType> i_Callback)
    {
        m_AnyState -= i_Callback;
    }

    /// <summary>
    /// The change begins: the current state's Exit callbacks run with NextState already set.
    /// </summary>
    public void ChangeState(GameState i_State)
    {
        NextState = i_State;
        if (m_AnyState != null)
            m_AnyState(CurrentState, CallbackType.Exit);
    }

    /// <summary>
    /// NextState has loaded: it becomes the current state and its Enter callbacks run.
    /// </summary>
    public void EnterNextState()
    {
        CurrentState = NextState;
        if (m_AnyState != null)
            m_AnyState(CurrentState, CallbackType.Enter);
    }
}
