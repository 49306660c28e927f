/*
 * Reduces matching damage only when the source is a character. With defendingOnly, the source's
 * controller must also not be the current player.
 */
using UnityEngine;

public class DamageReductionCombatOnly : DamageReduction {
	public bool defendingOnly;

	public override int ModifiedDamageAmount(DamageType incomingDamageType, int damageAmount, Card sourceCard, bool isCounterAttack)
	{
		if(sourceCard is Character && ((incomingDamageType == damageType || damageType == DamageType.Any)))
		{
			if (defendingOnly)
			{
				// If the source acts on its own controller's turn, the full damage passes through.
				if(sourceCard.controllingPlayer != GC().GetCurrentPlayer())
				{
					return Mathf.Max(0, damageAmount - damageReductionAmount);
				}
			}
			else
			{
				return Mathf.Max(0, damageAmount - damageReductionAmount);
			}
		}
		return damageAmount;
	}
}
