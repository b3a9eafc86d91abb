// Stand-in for the Unity engine's player loop. The host calls Frame once a frame with its
// deltaTime, and sends the application messages that the operating system would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the scene: Awake on AddComponent or activation, Start before a behaviour's first
    /// Update, then Update, due invokes, coroutines and LateUpdate.
    /// </summary>
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour m_Owner;
            public string m_Name;
            public Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
            public object m_Wait;
            public float m_WaitUntil;
            public int m_Frame;
        }

        class Invocation
        {
            public MonoBehaviour m_Owner;
            public string m_Method;
            public float m_Time;
        }

        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<Routine> s_Routines = new List<Routine>();
        static readonly List<Invocation> s_Invokes = new List<Invocation>();
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static void Register(GameObject i_Object)
        {
            s_Objects.Add(i_Object);
        }

        /// <summary>
        /// Runs one frame of i_DeltaTime seconds.
        /// </summary>
        public static void Frame(float i_DeltaTime)
        {
            // Unlike Unity, a frame here runs no FixedUpdate or physics step, only Start, Update,
            // due invokes, coroutines and LateUpdate.
            Time.deltaTime = i_DeltaTime;
            Time.time += i_DeltaTime;
            Time.frameCount++;

            List<MonoBehaviour> l_behaviours = Behaviours();
            foreach (MonoBehaviour l_behaviour in l_behaviours)
            {
                if (IsLive(l_behaviour) && !l_behaviour.m_Started)
                {
                    l_behaviour.m_Started = true;
                    Send(l_behaviour, "Start");
                }
            }
            foreach (MonoBehaviour l_behaviour in l_behaviours)
            {
                if (IsLive(l_behaviour) && l_behaviour.m_Started)
                {
                    Send(l_behaviour, "Update");
                }
            }
            foreach (Invocation l_invoke in s_Invokes.ToList())
            {
                if (l_invoke.m_Time <= Time.time && s_Invokes.Remove(l_invoke) && !l_invoke.m_Owner.m_Destroyed)
                {
                    Send(l_invoke.m_Owner, l_invoke.m_Method);
                }
            }
            foreach (Routine l_routine in s_Routines.ToList())
            {
                if (l_routine.m_Frame < Time.frameCount && Ready(l_routine))
                {
                    Step(l_routine);
                }
            }
            foreach (MonoBehaviour l_behaviour in l_behaviours)
            {
                if (IsLive(l_behaviour) && l_behaviour.m_Started)
                {
                    Send(l_behaviour, "LateUpdate");
                }
            }
        }

        public static void ApplicationPause(bool i_Pause)
        {
            Broadcast("OnApplicationPause", i_Pause);
        }

        public static void ApplicationFocus(bool i_Focus)
        {
            Broadcast("OnApplicationFocus", i_Focus);
        }

        public static void ApplicationQuit()
        {
            Broadcast("OnApplicationQuit");
        }

        /// <summary>
        /// The physics' message: i_Other entered the trigger collider i_Zone.
        /// </summary>
        public static void TriggerEnter(Collider i_Zone, Collider i_Other)
        {
            // Only the zone's own behaviours get the message here, while Unity also sends
            // OnTriggerEnter to the object of the other collider.
            SendToObject(i_Zone.gameObject, "OnTriggerEnter", i_Other);
        }

        public static void TriggerExit(Collider i_Zone, Collider i_Other)
        {
            SendToObject(i_Zone.gameObject, "OnTriggerExit", i_Other);
        }

        static void SendToObject(GameObject i_Object, string i_Message, params object[] i_Args)
        {
            foreach (Component l_component in i_Object.m_Components.ToList())
            {
                if (l_component is MonoBehaviour l_behaviour && IsLive(l_behaviour))
                {
                    Send(l_behaviour, i_Message, i_Args);
                }
            }
        }

        /// <summary>
        /// Unloads the scene: every object is destroyed, with OnDestroy, and the input and network
        /// settings go back to their defaults.
        /// </summary>
        public static void NewScene()
        {
            for (int l_pass = 0; l_pass < 5 && s_Objects.Count > 0; l_pass++)
            {
                foreach (GameObject l_object in s_Objects.ToList())
                {
                    Destroy(l_object);
                }
            }
            s_Objects.Clear();
            s_Routines.Clear();
            s_Invokes.Clear();
            Input.touchCount = 0;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        internal static void Awake(Component i_Component)
        {
            // Behaviours get no OnEnable or OnDisable here, unlike Unity, which sends OnEnable
            // right after Awake and sends both whenever a behaviour or its object is enabled or
            // disabled.
            if (i_Component is MonoBehaviour l_behaviour && !l_behaviour.m_Awoken)
            {
                l_behaviour.m_Awoken = true;
                Send(l_behaviour, "Awake");
            }
        }

        internal static void OnActiveChanged(GameObject i_Object)
        {
            foreach (MonoBehaviour l_behaviour in i_Object.GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (!l_behaviour.gameObject.activeInHierarchy)
                {
                    s_Routines.RemoveAll(l_routine => l_routine.m_Owner == l_behaviour);
                }
                else
                {
                    Awake(l_behaviour);
                }
            }
        }

        internal static void Destroy(Object i_Object)
        {
            // Destruction takes effect at once, as with Unity's DestroyImmediate, whereas Unity's
            // Destroy waits until the end of the current frame.
            if (ReferenceEquals(i_Object, null) || i_Object.m_Destroyed)
            {
                return;
            }
            if (i_Object is GameObject l_object)
            {
                foreach (Transform l_child in l_object.transform.m_Children.ToList())
                {
                    Destroy(l_child.gameObject);
                }
                foreach (Component l_component in l_object.m_Components.ToList())
                {
                    DestroyComponent(l_component);
                }
                l_object.transform.parent = null;
                l_object.m_Destroyed = true;
                s_Objects.Remove(l_object);
            }
            else if (i_Object is Component l_component)
            {
                DestroyComponent(l_component);
                l_component.gameObject.m_Components.Remove(l_component);
            }
        }

        static void DestroyComponent(Component i_Component)
        {
            if (i_Component is MonoBehaviour l_behaviour && l_behaviour.m_Awoken && !l_behaviour.m_Destroyed)
            {
                Send(l_behaviour, "OnDestroy");
                s_Routines.RemoveAll(l_routine => l_routine.m_Owner == l_behaviour);
                s_Invokes.RemoveAll(l_invoke => l_invoke.m_Owner == l_behaviour);
            }
            i_Component.m_Destroyed = true;
        }

        internal static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject l_object in s_Objects)
            {
                if (l_object.activeInHierarchy)
                {
                    T l_found = l_object.GetComponent<T>();
                    if (l_found != null)
                    {
                        return l_found;
                    }
                }
            }
            return null;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour i_Owner, IEnumerator i_Routine, string i_Name)
        {
            Routine l_routine = new Routine { m_Owner = i_Owner, m_Name = i_Name };
            l_routine.m_Stack.Push(i_Routine);
            s_Routines.Add(l_routine);
            Step(l_routine);
            return new Coroutine();
        }

        internal static void StopCoroutines(MonoBehaviour i_Owner, string i_Name)
        {
            s_Routines.RemoveAll(l_routine => l_routine.m_Owner == i_Owner && l_routine.m_Name == i_Name);
        }

        internal static void Invoke(MonoBehaviour i_Owner, string i_Method, float i_Time)
        {
            s_Invokes.Add(new Invocation { m_Owner = i_Owner, m_Method = i_Method, m_Time = Time.time + i_Time });
        }

        static bool Ready(Routine i_Routine)
        {
            if (i_Routine.m_Wait is WaitForSeconds)
            {
                return Time.time >= i_Routine.m_WaitUntil;
            }
            if (i_Routine.m_Wait is WWW l_www)
            {
                return l_www.isDone;
            }
            // Any other yield, such as null, WaitForEndOfFrame or the Coroutine that
            // StartCoroutine returns, resumes in the next frame; in Unity, WaitForEndOfFrame
            // resumes later in the same frame and yielding a Coroutine waits until that coroutine
            // ends.
            return true;
        }

        /// <summary>
        /// Runs the routine to its next yield; a yielded IEnumerator runs nested.
        /// </summary>
        static void Step(Routine i_Routine)
        {
            i_Routine.m_Frame = Time.frameCount;
            while (i_Routine.m_Stack.Count > 0)
            {
                IEnumerator l_top = i_Routine.m_Stack.Peek();
                if (!l_top.MoveNext())
                {
                    i_Routine.m_Stack.Pop();
                    continue;
                }
                if (l_top.Current is IEnumerator l_nested)
                {
                    i_Routine.m_Stack.Push(l_nested);
                    continue;
                }
                i_Routine.m_Wait = l_top.Current;
                if (l_top.Current is WaitForSeconds l_wait)
                {
                    i_Routine.m_WaitUntil = Time.time + l_wait.m_Seconds;
                }
                return;
            }
            s_Routines.Remove(i_Routine);
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> l_behaviours = new List<MonoBehaviour>();
            foreach (GameObject l_object in s_Objects.ToList())
            {
                foreach (Component l_component in l_object.m_Components.ToList())
                {
                    if (l_component is MonoBehaviour l_behaviour)
                    {
                        l_behaviours.Add(l_behaviour);
                    }
                }
            }
            return l_behaviours;
        }

        static bool IsLive(MonoBehaviour i_Behaviour)
        {
            return !i_Behaviour.m_Destroyed && i_Behaviour.m_Awoken && i_Behaviour.enabled && i_Behaviour.gameObject.activeInHierarchy;
        }

        static void Broadcast(string i_Message, params object[] i_Args)
        {
            foreach (MonoBehaviour l_behaviour in Behaviours())
            {
                if (IsLive(l_behaviour))
                {
                    Send(l_behaviour, i_Message, i_Args);
                }
            }
        }

        static void Send(MonoBehaviour i_Behaviour, string i_Message, params object[] i_Args)
        {
            MethodInfo l_method = FindMethod(i_Behaviour.GetType(), i_Message, i_Args.Length);
            if (l_method != null)
            {
                try
                {
                    l_method.Invoke(i_Behaviour, i_Args);
                }
                catch (TargetInvocationException l_exception)
                {
                    // The exception leaves Frame, so the behaviours after this one miss that
                    // message in this frame; Unity logs an exception thrown by a script and goes
                    // on calling the others.
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(l_exception.InnerException).Throw();
                }
            }
        }

        /// <summary>
        /// The method of that name and parameter count, declared on the type or the nearest base,
        /// whatever its access.
        /// </summary>
        internal static MethodInfo FindMethod(Type i_Type, string i_Name, int i_ParameterCount)
        {
            if (s_Methods.TryGetValue((i_Type, i_Name, i_ParameterCount), out MethodInfo l_cached))
            {
                return l_cached;
            }
            MethodInfo l_method = null;
            for (Type l_type = i_Type; l_type != null && l_method == null; l_type = l_type.BaseType)
            {
                l_method = l_type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(l_m => l_m.Name == i_Name && l_m.GetParameters().Length == i_ParameterCount);
            }
            s_Methods[(i_Type, i_Name, i_ParameterCount)] = l_method;
            return l_method;
        }
    }
}
