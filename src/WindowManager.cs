using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SBK_Window;

/// <summary>
/// Opens, finds and closes the windows by ID. A window whose ID names no window class opens as a
/// blank window.
/// </summary>
public class WindowManager : Singleton<WindowManager>
{
    Dictionary<WindowID.ID, Window> m_Windows = new Dictionary<WindowID.ID, Window>();

    /// <summary>
    /// Opens the window, or gives the one already open. i_OnLoaded gets it once it has loaded.
    /// </summary>
    public Window AddWindow(WindowID.ID i_ID, Action<Window> i_OnLoaded = null)
    {
        Window l_window = GetWindow(i_ID);

        if (l_window == null)
        {
            Type l_type = typeof(Window).Assembly.GetTypes().FirstOrDefault(t => t.Name == i_ID.ToString() && typeof(Window).IsAssignableFrom(t)) ?? typeof(Window);

            GameObject l_object = new GameObject(i_ID.ToString());
            l_object.SetActive(false);
            l_window = (Window)l_object.AddComponent(l_type);
            l_window.m_ID = i_ID;
            l_object.SetActive(true);
        }

        l_window.m_OnLoaded = i_OnLoaded;
        return l_window;
    }

    public Window GetWindow(WindowID.ID i_ID)
    {
        Window l_window;
        if (m_Windows.TryGetValue(i_ID, out l_window) && l_window != null)
            return l_window;
        return null;
    }

    public void RemoveWindow(WindowID.ID i_ID)
    {
        Window l_window = GetWindow(i_ID);
        m_Windows.Remove(i_ID);

        if (l_window != null)
            Destroy(l_window.gameObject);
    }

    public void CloseAllWindows()
    {
        foreach (WindowID.ID l_id in m_Windows.Keys.ToList())
            RemoveWindow(l_id);
    }

    public void Register(Window i_Window)
    {
        m_Windows[i_Window.m_ID] = i_Window;
    }
}
