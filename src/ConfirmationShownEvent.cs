/*
 * Event requesting a confirmation prompt, holding the message to show and the action to run if the
 * player confirms.
 */
using System;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using GameEventBus.Events;

public class ConfirmationShownEvent : EventBase
{
    public string notificationText;
    public Action onConfirmAction;

    public ConfirmationShownEvent(string notificationText, Action onConfirmAction)
    {
        this.notificationText = notificationText;
        this.onConfirmAction = onConfirmAction;
    }

}
