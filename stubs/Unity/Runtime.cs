// Stand-in for the Unity engine: time, input, application state, device info, logging,
// inspector attributes and coroutine waits.
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        static readonly Stopwatch s_Clock = Stopwatch.StartNew();

        /// <summary>
        /// Set by Engine.Frame from the host's deltaTime.
        /// </summary>
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }

        /// <summary>
        /// Real seconds since start, from a real clock.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }
    }

    /// <summary>
    /// The host sets the number of fingers on the screen.
    /// </summary>
    public static class Input
    {
        public static int touchCount { get; set; }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    /// <summary>
    /// The host sets the network state and the folder of the local files.
    /// </summary>
    public static class Application
    {
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "game-persistent-data");
    }

    public static class SystemInfo
    {
        /// <summary>
        /// A stable id of this machine; the host may set another.
        /// </summary>
        public static string deviceUniqueIdentifier { get; set; } =
            Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
    }

    public static class Debug
    {
        public static void Log(object i_Message)
        {
            Console.WriteLine(i_Message);
        }

        public static void LogWarning(object i_Message)
        {
            Console.WriteLine("Warning: " + i_Message);
        }

        public static void LogError(object i_Message)
        {
            Console.WriteLine("Error: " + i_Message);
        }
    }

    public class YieldInstruction
    {
    }

    /// <summary>
    /// Waits in game time, which the host's deltaTime advances.
    /// </summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float i_Seconds)
        {
            m_Seconds = i_Seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string i_Header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string i_Tooltip)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
