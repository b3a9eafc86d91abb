using UnityEngine;

namespace SBK_Window
{
    /// <summary>
    /// A button of a window; while disabled it takes no clicks.
    /// </summary>
    public class EventButton : MonoBehaviour
    {
        public bool disabled = false;
    }
}
