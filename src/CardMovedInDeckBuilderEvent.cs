/*
 * Event that carries the card moved in the deck builder, stored as passed.
 */
using GameEventBus.Events;

public class CardMovedInDeckBuilderEvent : EventBase
{

	public Card card;
	public CardMovedInDeckBuilderEvent(Card card)
	{
		this.card = card;
	}
}
