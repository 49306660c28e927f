/*
 * Returns every Ninja-tagged creature in the controller's discard pile to hand, iterating a copy
 * of the pile. CanTargetCard, without consulting the base rule, allows only the own hero.
 */
using UnityEngine;

public class SkillSubstitution1 : Ability 
{
	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		Card[] discardedCards = thisCard ().controllingPlayer.cardsInDiscardPile.ToArray();
		foreach (Card card in discardedCards) {
			if(card.hasTag(CardTag.Ninja) && card is Creature){
				card.controllingPlayer.ReturnCardToHand(card);
			}
		}
	}

	public override bool CanTargetCard (Card targetCard)
	{
		return (targetCard == thisCard ().controllingPlayer.GetHero ());
	}
}
