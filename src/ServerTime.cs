/*
 * Keeps a server clock: Initialize stores the server's epoch-millisecond timestamp and the real
 * time since startup, and UtcNow adds the seconds elapsed since then, so Initialize(60000) and 5 s
 * later give epoch plus 65 s; Now also adds the profile's UtcDifference.
 */
using System;
using UnityEngine;

public class ServerTime
{
	static float	m_TimeOpened;
	static DateTime m_ServerDate;

	public static DateTime UtcNow
	{
		get
		{
			return m_ServerDate.AddSeconds(Time.realtimeSinceStartup - m_TimeOpened);
		}
	}

	public static DateTime Now
	{
		get
		{
			return m_ServerDate.Add(Singleton<ProfileManager>.Instance.UtcDifference).AddSeconds(Time.realtimeSinceStartup - m_TimeOpened);
		}
	}

	public static DateTime Today
	{
		get
		{
			DateTime now = Now;

			return new DateTime(now.Year, now.Month, now.Day);
		}
	}

	public static void Initialize(double i_TimeStampMiliseconds)
	{
		m_TimeOpened = Time.realtimeSinceStartup;
		m_ServerDate = new DateTime(1970, 1, 1).AddMilliseconds(i_TimeStampMiliseconds);
	}
}
