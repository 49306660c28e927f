/*
 * Reduces matching damage from ranged attacks (isRanged) or from melee attacks. Ranged means a
 * hero with a ranged weapon. Melee means a creature, or a hero with a non-ranged weapon.
 */
using UnityEngine;

public class DamageReductionMeleeOrRanged : DamageReduction {
	public bool isRanged;

	public override int ModifiedDamageAmount(DamageType incomingDamageType, int damageAmount, Card sourceCard, bool isCounterAttack)
	{
		if (isRanged)
		{
			// Only a hero holding a ranged weapon qualifies. Creatures never count as ranged.
			if(sourceCard is Hero && sourceCard.controllingPlayer.currentWeapon != null && sourceCard.controllingPlayer.currentWeapon.isRanged && (incomingDamageType == damageType || damageType == DamageType.Any))
			{
				return Mathf.Max(0, damageAmount - damageReductionAmount);
			}
		}
		else
		{
			// In melee mode every creature counts, whatever it is.
			if(sourceCard is Creature && (incomingDamageType == damageType || damageType == DamageType.Any))
			{
				return Mathf.Max(0, damageAmount - damageReductionAmount);
			}
			// A hero with no weapon matches neither branch, so unarmed hero damage is never
			// reduced.
			if(sourceCard is Hero && sourceCard.controllingPlayer.currentWeapon != null && !sourceCard.controllingPlayer.currentWeapon.isRanged && (incomingDamageType == damageType || damageType == DamageType.Any))
			{
				return Mathf.Max(0, damageAmount - damageReductionAmount);
			}
		}
		return damageAmount;
	}
}
