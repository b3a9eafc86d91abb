// Stand-in for the Facebook sign-in service: there is no Facebook here, so no user is ever found.
using System;
using UnityEngine;

/// <summary>
/// Fetches Facebook users; this stand-in answers every fetch with null.
/// </summary>
public class FacebookManager : Singleton<FacebookManager>
{
    public void FetchUser(string i_FacebookId, Action<FacebookUser> i_Callback)
    {
        i_Callback(null);
    }
}

/// <summary>
/// A Facebook user: names and a profile picture.
/// </summary>
public class FacebookUser
{
    public string m_FirstName;
    public string m_LastName;
    public Texture2D m_Picture;

    public string GetFullName(string i_Separator)
    {
        return m_FirstName + i_Separator + m_LastName;
    }

    public void AddPictureCallback(Action<Texture2D> i_Callback)
    {
        i_Callback(m_Picture);
    }
}
