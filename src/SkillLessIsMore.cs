/*
 * Moves the whole discard pile back into the deck, each card at a random deck index. It may target
 * only its own hero, and only while the discard pile holds at most numberInDiscard cards.
 */
using UnityEngine;

public class SkillLessIsMore : Ability 
{
	public int numberInDiscard;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// The loop walks a fixed copy of the pile while its cards are moved.
		foreach (Card card in thisCard().controllingPlayer.cardsInDiscardPile.ToArray()) {
			card.controllingPlayer.PutCardIntoDeck (card, Random.Range(0, thisCard ().controllingPlayer.cardsInDeck.Count));
		}
	}

	public override bool CanTargetCard (Card targetCard)
	{
		if (base.CanTargetCard (targetCard) 
			&& (numberInDiscard >= thisCard ().controllingPlayer.cardsInDiscardPile.Count)
		                                     && (targetCard == thisCard ().controllingPlayer.GetHero ()) ) {
			return true;
		}
		return false;
	}
}
