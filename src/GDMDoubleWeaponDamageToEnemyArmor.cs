/*
 * Raises its hero's damage to the enemy hero while that hero has armor, by half the armor rounded
 * down, capped at the incoming damage.
 */
using UnityEngine;

public class GDMDoubleWeaponDamageToEnemyArmor : GlobalDamageModification {

	public override int ModifiedDamageAmount(DamageType incomingDamageType, int damageAmount, Card sourceCard, Card targetCard, bool isCounter)
	{
		if(sourceCard == thisCard().controllingPlayer.GetHero() && targetCard == thisCard().controllingPlayer.GetOpponent().GetHero() && ((Hero)targetCard).GetCurrentArmor() > 0)
		{
			// Example: armor 5 and damage 4 give min(2, 4) = 2, so the result is 6. The bonus is
			// also stored in the damageModificationAmount field.
			damageModificationAmount = Mathf.Min(Mathf.FloorToInt(((Hero)targetCard).GetCurrentArmor() * .5f), damageAmount);
			return Mathf.Max(0, damageAmount + damageModificationAmount);
		}
		return damageAmount;
	}
}
