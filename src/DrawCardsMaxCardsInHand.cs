/*
 * Draws on the owner's turn start and end while the hand is small. The start check allows one card
 * more than the end check.
 */
using UnityEngine;

public class DrawCardsMaxCardsInHand : DrawCards {
	public int maxCardsInHand;

	public override void OnTurnStarted(TurnStartedEvent gameEvent)
	{
		// Example: with maxCardsInHand 3, a hand of 4 triggers at turn start but not at turn end.
		if(thisCard().controllingPlayer == gameEvent.currentPlayer && thisCard().controllingPlayer.cardsInHand.Count <= maxCardsInHand + 1)
		{
			GC().StackTrigger(this);
		}
	}

	public override void OnTurnEnded(TurnEndedEvent gameEvent)
	{
		if(thisCard().controllingPlayer == gameEvent.player && thisCard().controllingPlayer.cardsInHand.Count <= maxCardsInHand)
		{
			GC().StackTrigger(this);
		}
	}
}
