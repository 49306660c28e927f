/*
 * Event that carries the card the player put in the deck, stored as passed.
 */
using GameEventBus.Plugins.Interfaces ;
using GameEventBus.Events ;

public class PlayerPutCardInDeckEvent : EventBase
{
	public Card card;

	public PlayerPutCardInDeckEvent(Card card) {
		this.card = card;
	}
}
