/*
 * Reduces matching damage that comes from spells, artifacts or sigils, either by the fixed amount
 * or by halving it.
 */
using UnityEngine;

public class DamageReductionFromSpellArtifactSigilDamage : DamageReduction {
	public bool halfDamage;

	public override int ModifiedDamageAmount(DamageType incomingDamageType, int damageAmount, Card sourceCard, bool isCounterAttack)
	{
		if(sourceCard is Spell || sourceCard is Artifact || sourceCard is Sigil)
		{
			if(incomingDamageType == damageType || damageType == DamageType.Any)
			{
				if(halfDamage)
				{
					// Halving ignores damageReductionAmount and rounds up: 5 becomes ceil(2.5) =
					// 3.
					return Mathf.Max(0, Mathf.CeilToInt(damageAmount/2f));
				}
				return Mathf.Max(0, damageAmount - damageReductionAmount);
			}
		}
		return damageAmount;
	}
}
