/*
 * Event with no data, signalling a click on the background instead of a card.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using GameEventBus.Events;

public class PlayerClickedOnBackgroundEvent : EventBase
{
    public PlayerClickedOnBackgroundEvent() {
    }
}
