/*
 * Damages every creature on both sides, then the enemy hero, then its own hero, each for the same
 * amount.
 */
using UnityEngine;

public class DivineWrath1 : Damage {

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// Iterates snapshots, since creatures may leave play as they take damage. Every card in
		// play is cast to Creature.
		foreach(Card card in thisCard().controllingPlayer.cardsInPlay.ToArray())
		{
			((Creature)card).TakeDamageFrom(thisCard(), damageAmount, damageType);
		}
		foreach(Card card in thisCard().controllingPlayer.GetOpponent().cardsInPlay.ToArray())
		{
			((Creature)card).TakeDamageFrom(thisCard(), damageAmount, damageType);
		}
		thisCard().controllingPlayer.GetOpponent().GetHero().TakeDamageFrom(thisCard(), damageAmount, damageType);
		thisCard().controllingPlayer.GetHero().TakeDamageFrom(thisCard(), damageAmount, damageType);
	}
}
