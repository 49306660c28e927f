/*
 * Event that carries the expanded card, stored unchanged in a public field.
 */
using GameEventBus.Plugins.Interfaces ;
using GameEventBus.Events ;

public class CardExpandedEvent : EventBase
{
	public Card card;

	public CardExpandedEvent(Card card)
	{
		this.card = card;
	}
}
