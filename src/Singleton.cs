using UnityEngine;

/// <summary>
/// Base of the managers: one component of each type, reached as X.Instance or
/// Singleton&lt;X&gt;.Instance. The first use finds it in the scene or creates it on an object of
/// its own.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T m_Instance;

    public static T Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = FindObjectOfType<T>();

                if (m_Instance == null)
                    m_Instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return m_Instance;
        }
    }

    public virtual void Awake()
    {
        if (m_Instance == null)
            m_Instance = this as T;
    }

    public virtual void OnDestroy()
    {
        if (m_Instance == this)
            m_Instance = null;
    }
}
