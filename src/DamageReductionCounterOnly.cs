/*
 * Reduces matching character damage only when it is a counterattack and the source's controller is
 * not the current player.
 */
using UnityEngine;

public class DamageReductionCounterOnly : DamageReduction {

	public override int ModifiedDamageAmount(DamageType incomingDamageType, int damageAmount, Card sourceCard, bool isCounterAttack)
	{
		if(isCounterAttack && sourceCard is Character && ((incomingDamageType == damageType || damageType == DamageType.Any)))
		{
			if(sourceCard.controllingPlayer != GC().GetCurrentPlayer())
			{
				return Mathf.Max(0, damageAmount - damageReductionAmount);
			}
		}
		return damageAmount;
	}
}
