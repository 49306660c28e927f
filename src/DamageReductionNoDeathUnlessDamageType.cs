/*
 * Keeps this character alive against damage types not in the list. Lethal damage is cut so that
 * exactly one life remains.
 */
using System.Collections.Generic;
using UnityEngine;

public class DamageReductionNoDeathUnlessDamageType : DamageReduction {
	public List<DamageType> damageTypesThatCanKill;

	public override int ModifiedDamageAmount(DamageType incomingDamageType, int damageAmount, Card sourceCard, bool isCounterAttack)
	{
		if(!damageTypesThatCanKill.Contains(incomingDamageType))
		{
			// Assumes the effect sits on a Character. The cast fails otherwise.
			Character thisCharacter = ((Character)thisCard());
			if(thisCharacter.GetCurrentLife() > damageAmount)
			{
				return damageAmount;
			}
			else
			{
				// Example: life 4, damage 10 gives 3, leaving 1. Damage equal to life (4) also
				// gives 3, because the check above is strictly greater.
				return Mathf.Max(0, thisCharacter.GetCurrentLife() - 1);
			}
		}
		return damageAmount;
	}
}
