/*
 * Event that carries the collapsed card, stored unchanged in a public field.
 */
using GameEventBus.Plugins.Interfaces ;
using GameEventBus.Events ;

public class CardCollapsedEvent : EventBase
{
	public Card card;

	public CardCollapsedEvent(Card card)
	{
		this.card = card;
	}
}
