/// <summary>
/// The tutorial that is running, if any. Nothing in the game starts one yet, so no step waits for
/// an action.
/// </summary>
public class TutorialManager : Singleton<TutorialManager>
{
    TutorialState m_CurrentTutorial = TutorialState.None;

    public bool InTutorial()
    {
        return m_CurrentTutorial != TutorialState.None;
    }

    /// <summary>
    /// Tells the running tutorial that the player did i_Action.
    /// </summary>
    public void ActionCompleted(TutorialAction i_Action)
    {
    }
}
