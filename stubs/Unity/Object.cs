// Stand-in for the Unity engine: scene objects, components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. A destroyed object compares equal to null, as in Unity.
    /// </summary>
    public class Object
    {
        internal bool m_Destroyed;

        public virtual string name { get; set; }

        public static bool operator ==(Object i_A, Object i_B)
        {
            bool l_aNull = ReferenceEquals(i_A, null) || i_A.m_Destroyed;
            bool l_bNull = ReferenceEquals(i_B, null) || i_B.m_Destroyed;
            if (l_aNull || l_bNull)
            {
                return l_aNull && l_bNull;
            }
            return ReferenceEquals(i_A, i_B);
        }

        public static bool operator !=(Object i_A, Object i_B)
        {
            return !(i_A == i_B);
        }

        public override bool Equals(object i_Other)
        {
            return this == (i_Other as Object);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(Object i_Object)
        {
            Engine.Destroy(i_Object);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.FindObjectOfType<T>();
        }
    }

    /// <summary>
    /// An object of the scene: a name, an active flag, a Transform and its components.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        bool m_ActiveSelf = true;

        public Transform transform { get; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string i_Name)
        {
            name = i_Name;
            transform = new Transform();
            transform.gameObject = this;
            m_Components.Add(transform);
            Engine.Register(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get { return m_ActiveSelf && !m_Destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool i_Value)
        {
            if (m_ActiveSelf == i_Value)
            {
                return;
            }
            m_ActiveSelf = i_Value;
            Engine.OnActiveChanged(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type i_Type)
        {
            Component l_component = (Component)Activator.CreateInstance(i_Type);
            l_component.gameObject = this;
            m_Components.Add(l_component);
            if (activeInHierarchy)
            {
                Engine.Awake(l_component);
            }
            return l_component;
        }

        public T GetComponent<T>()
        {
            foreach (Component l_component in m_Components)
            {
                if (l_component is T l_found && !l_component.m_Destroyed)
                {
                    return l_found;
                }
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool i_IncludeInactive = false)
        {
            List<T> l_found = new List<T>();
            Collect(this, l_found, i_IncludeInactive);
            return l_found.ToArray();
        }

        static void Collect<T>(GameObject i_Object, List<T> io_Found, bool i_IncludeInactive)
        {
            if (!i_IncludeInactive && !i_Object.activeInHierarchy)
            {
                return;
            }
            foreach (Component l_component in i_Object.m_Components)
            {
                if (l_component is T l_match && !l_component.m_Destroyed)
                {
                    io_Found.Add(l_match);
                }
            }
            foreach (Transform l_child in i_Object.transform.m_Children)
            {
                Collect(l_child.gameObject, io_Found, i_IncludeInactive);
            }
        }
    }

    /// <summary>
    /// A part of a GameObject. Its name is the object's name.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>(bool i_IncludeInactive = false)
        {
            return gameObject.GetComponentsInChildren<T>(i_IncludeInactive);
        }
    }

    /// <summary>
    /// Position and rotation, local to the parent. Scale is not modelled.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> m_Children = new List<Transform>();
        Transform m_Parent;

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value); }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.position + m_Parent.rotation * localPosition; }
            set { localPosition = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
            set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        /// <summary>
        /// The world position and rotation stay as they were.
        /// </summary>
        public void SetParent(Transform i_Parent)
        {
            Vector3 l_position = position;
            Quaternion l_rotation = rotation;
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
            }
            m_Parent = i_Parent;
            if (m_Parent != null)
            {
                m_Parent.m_Children.Add(this);
            }
            position = l_position;
            rotation = l_rotation;
        }

        public int childCount { get { return m_Children.Count; } }

        public Transform GetChild(int i_Index)
        {
            // An index outside 0 to childCount - 1 throws the List's ArgumentOutOfRangeException
            // here. Unity instead throws a UnityException saying the child is out of bounds.
            return m_Children[i_Index];
        }

        /// <summary>
        /// The direct child of that name, or null.
        /// </summary>
        public Transform Find(string i_Name)
        {
            // Matches only the name of a direct child, so a path such as "Panel/Button" finds
            // nothing here. Unity follows slash-separated paths down the hierarchy.
            return m_Children.Find(l_child => l_child.name == i_Name);
        }
    }

    /// <summary>
    /// Adds nothing to Transform in this stub, unlike Unity's RectTransform, which carries anchors,
    /// a pivot and a size.
    /// </summary>
    public class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>
    /// A script. The engine sends it Awake, Start, Update, LateUpdate, OnDestroy and the
    /// application messages by name, and runs its coroutines and invokes.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Started;

        public Coroutine StartCoroutine(IEnumerator i_Routine)
        {
            return Engine.StartCoroutine(this, i_Routine, null);
        }

        public Coroutine StartCoroutine(string i_MethodName)
        {
            MethodInfo l_method = Engine.FindMethod(GetType(), i_MethodName, 0);
            return Engine.StartCoroutine(this, (IEnumerator)l_method.Invoke(this, null), i_MethodName);
        }

        public void StopCoroutine(string i_MethodName)
        {
            Engine.StopCoroutines(this, i_MethodName);
        }

        public void Invoke(string i_MethodName, float i_Time)
        {
            Engine.Invoke(this, i_MethodName, i_Time);
        }
    }

    public sealed class Coroutine
    {
    }
}
