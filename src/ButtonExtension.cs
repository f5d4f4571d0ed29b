/*
 * Fires onPress as soon as a pointer goes down on this object, before release, unlike
 * Button.onClick; it needs an EventSystem and a raycast target to receive the event.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// 按下（指针按下时）就触发 onPress，用在手牌上
/// </summary>
public class ButtonExtension : MonoBehaviour, IPointerDownHandler
{
    public UnityEvent onPress = new UnityEvent();

    public void OnPointerDown(PointerEventData eventData)
    {
        onPress.Invoke();
    }
}
