/*
 * Event naming a source card and the card it targets, published on the game event bus.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using GameEventBus.Events;

public class CardTargetedEvent : EventBase
{
    public Card sourceCard;
    public Card targetCard;
    public CardTargetedEvent(Card sourceCard, Card targetCard) {
        this.sourceCard = sourceCard;
        this.targetCard = targetCard;
    }
}
