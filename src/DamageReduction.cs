/*
 * Base reduction: subtracts a fixed amount from damage of the matching type (or of every type when
 * set to Any).
 */
using UnityEngine;

public class DamageReduction : CardEffect {
	public DamageType damageType;
	public int damageReductionAmount;

	public virtual int ModifiedDamageAmount(DamageType incomingDamageType, int damageAmount, Card sourceCard, bool isCounterAttack)
	{
		if(incomingDamageType == damageType || damageType == DamageType.Any)
		{
			// Clamped at zero. For example, 3 damage less a reduction of 5 gives 0.
			return Mathf.Max(0, damageAmount - damageReductionAmount);
		}
		return damageAmount;
	}
}
