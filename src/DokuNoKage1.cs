/*
 * Damages the enemy hero whenever its controller summons a Ninja while this creature is in play,
 * and when this creature itself is summoned.
 */
using UnityEngine;

public class DokuNoKage1 : Damage {

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		thisCard().controllingPlayer.GetOpponent().GetHero().TakeDamageFrom(thisCard(), damageAmount, damageType);
	}

	public override void OnCreatureSummoned(CreatureSummonedEvent gameEvent)
	{
		// && binds tighter than ||, so summoning this card triggers the effect regardless of who
		// summoned it or of tags.
		if (gameEvent.playerWhoSummoned == thisCard().controllingPlayer && gameEvent.creature.hasTag(CardTag.Ninja) && ((Creature)thisCard()).IsInPlay() || gameEvent.creature == thisCard())
		{
			GC().StackTrigger(this);
		}
	}
}
