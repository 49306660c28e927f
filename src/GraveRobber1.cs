/*
 * When this card deals more than zero damage to the opposing hero, each card in the opponent's
 * discard pile is removed from the game. A fresh copy of each, built from its original template,
 * goes into a random position in the controller's deck.
 */
using UnityEngine;

public class GraveRobber1 : Ability
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// Loops over a ToArray copy, so removing cards from the game does not disturb the
		// enumeration.
		foreach (Card card in thisCard().controllingPlayer.GetOpponent().cardsInDiscardPile.ToArray())
		{
			thisCard().controllingPlayer.GetOpponent().RemoveCardFromGame(card);
			Card newCard = thisCard().controllingPlayer.CreateCardFromTemplate(card.originalTemplate);
			// The integer Random.Range excludes its upper bound, so the position is never past the
			// current last card.
			thisCard().controllingPlayer.PutCardIntoDeck(newCard, Random.Range(0, thisCard().controllingPlayer.cardsInDeck.Count));
		}
	}

	public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
	{
		if (gameEvent.amount > 0 && gameEvent.attackerCard == thisCard() && gameEvent.defenderCard == thisCard().controllingPlayer.GetOpponent().GetHero())
		{
			GC().StackTrigger(this);
		}
	}
}
