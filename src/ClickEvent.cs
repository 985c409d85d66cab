using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Sets an object's tap handler through its EventTrigger.
/// </summary>
public static class ClickEvent {

    /// <summary>
    /// Replaces the object's tap handler: PointerClick, or PointerDown for objects tapped many
    /// times in a row.
    /// </summary>
    public static void SetOnClickEvent(GameObject _target, Action _action, bool isPointerDown = false) {
        EventTrigger trigger = _target.GetComponent<EventTrigger>();
        if (trigger == null) {
            trigger = _target.AddComponent<EventTrigger>();
        }
        trigger.triggers = new List<EventTrigger.Entry>();

        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = isPointerDown ? EventTriggerType.PointerDown : EventTriggerType.PointerClick;
        entry.callback.AddListener((x) => _action());
        trigger.triggers.Add(entry);
    }
}
