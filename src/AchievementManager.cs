/*
 * Keeps one progress number per achievement type; SetAchievement overwrites any earlier value for
 * that type rather than adding to it.
 */
using System.Collections.Generic;

/// <summary>
/// The player's progress in each achievement.
/// </summary>
public class AchievementManager : Singleton<AchievementManager>
{
    public enum AchievementType
    {
        Show_Get3Star,
    }

    public Dictionary<AchievementType, int> m_Progress = new Dictionary<AchievementType, int>();

    public void SetAchievement(AchievementType i_Type, int i_Progress)
    {
        m_Progress[i_Type] = i_Progress;
    }
}
