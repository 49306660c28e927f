/*
 * Subtracts the fixed reduction from matching damage, but only when a spell is the source.
 */
using UnityEngine;

public class DamageReductionFromSpellDamage : DamageReduction {
	public override int ModifiedDamageAmount(DamageType incomingDamageType, int damageAmount, Card sourceCard, bool isCounterAttack)
	{
		if(sourceCard is Spell)
		{
			if(incomingDamageType == damageType || damageType == DamageType.Any)
			{
				return Mathf.Max(0, damageAmount - damageReductionAmount);
			}
		}
		return damageAmount;
	}
}
