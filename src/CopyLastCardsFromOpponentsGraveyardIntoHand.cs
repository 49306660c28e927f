/*
 * Puts collectible copies of the last numberOfCards cards in the opponent's discard pile into the
 * controller's hand, newest first.
 */
using UnityEngine;

public class CopyLastCardsFromOpponentsGraveyardIntoHand : Ability
{
	public int numberOfCards = 2;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// Example: 5 cards with the default 2 copies indexes 4 then 3; a single card copies only
		// index 0.
		for (int i = thisCard().controllingPlayer.GetOpponent().cardsInDiscardPile.Count - 1; i >= Mathf.Max(0, thisCard().controllingPlayer.GetOpponent().cardsInDiscardPile.Count - numberOfCards); i--) {
			Card opponentsCard = thisCard().controllingPlayer.GetOpponent().cardsInDiscardPile[i];
			Card newCard = thisCard().controllingPlayer.CreateCardFromTemplate(opponentsCard.originalTemplate);
			newCard.collectible = true;
			thisCard().controllingPlayer.ReturnCardToHand(newCard);
		}
	}

	/// <summary>
	/// The AI returns the controller's hero whenever the opponent's pile is not empty.
	/// </summary>
	public override Character AIFindTarget ()
	{
		if (thisCard().controllingPlayer.GetOpponent().cardsInDiscardPile.Count > 0) {
			return thisCard().controllingPlayer.GetHero();
		}
		return null;
	}
}
