// Stand-in for the Unity engine's UI: images, text, and the pointer events of the event system.
// Nothing is drawn.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        float m_FillAmount = 1f;

        public Sprite sprite;

        /// <summary>
        /// Kept between 0 and 1.
        /// </summary>
        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        /// <summary>
        /// The object under the pointer.
        /// </summary>
        public GameObject gameObject;
    }

    /// <summary>
    /// The host fills it as the event system would: screen position, pointer id (-1 the mouse, 0
    /// the first touch) and what is under the pointer.
    /// </summary>
    public class PointerEventData
    {
        public Vector2 position;
        public int pointerId;
        public RaycastResult pointerCurrentRaycast;
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData i_EventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData i_EventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData i_EventData);
    }
}
