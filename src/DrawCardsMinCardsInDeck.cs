/*
 * Draws on the owner's turn start and end while the deck is large enough. The start check allows
 * one card fewer than the end check.
 */
using UnityEngine;

public class DrawCardsMinCardsInDeck : DrawCards {
	public int minCardsInDeck;

	public override void OnTurnStarted(TurnStartedEvent gameEvent)
	{
		// Example: with minCardsInDeck 5, a deck of 4 triggers at turn start but not at turn end.
		if(thisCard().controllingPlayer == gameEvent.currentPlayer && thisCard().controllingPlayer.cardsInDeck.Count >= minCardsInDeck - 1)
		{
			GC().StackTrigger(this);
		}
	}

	public override void OnTurnEnded(TurnEndedEvent gameEvent)
	{
		if(thisCard().controllingPlayer == gameEvent.player && thisCard().controllingPlayer.cardsInDeck.Count >= minCardsInDeck)
		{
			GC().StackTrigger(this);
		}
	}
}
