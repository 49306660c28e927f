/*
 * Event that carries the card of the clicked card slot, stored as passed.
 */
using GameEventBus.Plugins.Interfaces ;
using GameEventBus.Events ;

public class PlayerClickedCardSlotEvent : EventBase
{
	public Card card;

	public PlayerClickedCardSlotEvent(Card card)
	{
		this.card = card;
	}
}
