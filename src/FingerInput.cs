using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Takes the pointer events of its object and raises them: Down_Evt, Drag_Evt and Up_Evt as they
/// come, and Press_Evt every frame while the pointer is held.
/// </summary>
public class FingerInput : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public delegate void PointerEvent(PointerEventData i_Data);

    public PointerEvent Down_Evt;
    public PointerEvent Drag_Evt;
    public PointerEvent Press_Evt;
    public PointerEvent Up_Evt;

    PointerEventData m_Held = null;

    void Update()
    {
        if (m_Held != null && Press_Evt != null)
            Press_Evt(m_Held);
    }

    public void OnPointerDown(PointerEventData i_Data)
    {
        m_Held = i_Data;
        if (Down_Evt != null)
            Down_Evt(i_Data);
    }

    public void OnDrag(PointerEventData i_Data)
    {
        m_Held = i_Data;
        if (Drag_Evt != null)
            Drag_Evt(i_Data);
    }

    public void OnPointerUp(PointerEventData i_Data)
    {
        m_Held = null;
        if (Up_Evt != null)
            Up_Evt(i_Data);
    }
}
