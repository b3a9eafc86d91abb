using System.Collections.Generic;
using UnityEngine;
using IO.Swagger.Model;

/// <summary>
/// The custom shows of the park that is shown: the player's own, or the visited host's.
/// </summary>
public class CustomDolphinShowManager : Singleton<CustomDolphinShowManager>
{
    [Tooltip("Star thresholds and coins of a custom show.")]
    public LevelData.ResultThreshold[] m_Rewards;

    /// <summary>
    /// The custom show being played or edited, or null.
    /// </summary>
    public LoadLevel m_CustomLevel = null;

    List<LoadLevel> m_CustomShows = new List<LoadLevel>();
    string m_UserId = null;

    /// <summary>
    /// Replaces the shows by that user's levels. A reply for a user asked for earlier is dropped.
    /// </summary>
    public void LoadAllCustomShowsFromServer(string i_UserId)
    {
        m_UserId = i_UserId;
        m_CustomShows.Clear();

        Singleton<ServerManager>.Instance.LevelAPI.GetLevelByUserId(Singleton<LoginManager>.Instance.m_AccessToken, i_UserId,
            (List<LoadLevel> i_Levels) =>
            {
                if (i_UserId == m_UserId)
                    m_CustomShows = i_Levels;
            });
    }

    public int GetCustomShowCount()
    {
        return m_CustomShows.Count;
    }

    /// <summary>
    /// Drops the current show; with i_ClearShows the loaded shows go too.
    /// </summary>
    public void ClearCustomLevel(bool i_ClearShows)
    {
        m_CustomLevel = null;

        if (i_ClearShows)
            m_CustomShows.Clear();
    }
}
