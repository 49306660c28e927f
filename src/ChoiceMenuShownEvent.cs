/*
 * Event requesting a two-button choice menu, holding the prompt text, a label for each button and
 * the callback to run for each button.
 */
using System;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using GameEventBus.Events;

public class ChoiceMenuShownEvent : EventBase
{
    public string notificationText;
    public Action onConfirmAction1;
    public Action onConfirmAction2;
    public string buttonText1;
    public string buttonText2;
    /// <summary>
    /// The constructor takes both button labels before both actions, so its argument order differs
    /// from the field order.
    /// </summary>
    public ChoiceMenuShownEvent(string notificationText, string buttonText1, string buttonText2, Action onConfirmAction1, Action onConfirmAction2)
    {
        this.notificationText = notificationText;
        this.onConfirmAction1 = onConfirmAction1;
        this.onConfirmAction2 = onConfirmAction2;
        this.buttonText1 = buttonText1;
        this.buttonText2 = buttonText2;
    }
}
