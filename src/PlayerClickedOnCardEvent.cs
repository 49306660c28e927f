/*
 * Event for a click on a card, carrying the card plus whichever canvas was clicked; the other
 * canvas defaults to null.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using GameEventBus.Events;

public class PlayerClickedOnCardEvent : EventBase
{
    public Card card;
    public CardCanvas cardCanvas;
    public CardOnBoardCanvas cardOnBoardCanvas;
    public PlayerClickedOnCardEvent(Card card, CardCanvas cardCanvas = null, CardOnBoardCanvas cardOnBoardCanvas = null) {
        this.card = card;
        this.cardCanvas = cardCanvas;
        this.cardOnBoardCanvas = cardOnBoardCanvas;
    }
}
