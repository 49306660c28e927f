/*
 * At the end of its controller's turn, while this creature is in play, puts up to cardsToMove
 * randomly picked cards from the controller's discard pile into random deck positions.
 */
using UnityEngine;

public class GraveyardToDeckRandomToRandom : Ability
{
	public int cardsToMove;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		for (int i = 0; i < cardsToMove; i++)
		{
			// Checked on every pass, so once the pile is empty the remaining passes do nothing.
			if (thisCard().controllingPlayer.cardsInDiscardPile.Count > 0)
			{
				Card card = thisCard().controllingPlayer.cardsInDiscardPile[Random.Range(0, thisCard().controllingPlayer.cardsInDiscardPile.Count)];
				thisCard().controllingPlayer.PutCardIntoDeck(card, Random.Range(0, thisCard().controllingPlayer.cardsInDeck.Count));
			}
		}
	}

	public override void OnTurnEnded(TurnEndedEvent gameEvent)
	{
		if (thisCard().controllingPlayer == gameEvent.player && ((Creature)thisCard()).IsInPlay())
		{
			GC().StackTrigger(this);
		}
	}
}
