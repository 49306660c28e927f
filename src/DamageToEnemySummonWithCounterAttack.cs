/*
 * The controller's hero strikes an enemy card in play: a possible counterattack is resolved first,
 * then the damage, then the hero's death is checked.
 */
using System;

public class DamageToEnemySummonWithCounterAttack : DamageToEnemySummon
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character && ((Character)targetCard).IsInPlay())
		{
			GC().PerformPossibleCounterAttack(thisCard().controllingPlayer.GetHero(), (Character)targetCard);
			((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType, null, false, false);
			// The counterattack may have left the hero at 0 life, so death is checked after the
			// strike.
			thisCard().controllingPlayer.GetHero().CheckDeath();
		}
	}
}
