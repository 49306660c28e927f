/*
 * Deals its configured damage to a character in play and, if a Shield-type weapon is equipped,
 * raises that weapon's current durability by one.
 */
using UnityEngine;


public class ChargeShield1 : Damage
{
	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character && ((Character)targetCard).IsInPlay ()) {
			((Character)targetCard).TakeDamageFrom (thisCard (), damageAmount, damageType);
			if (thisCard ().controllingPlayer.currentWeapon && thisCard ().controllingPlayer.currentWeapon.weaponType == WeaponType.Shield) {
				thisCard ().controllingPlayer.currentWeapon.SetCurrentDurability(thisCard ().controllingPlayer.currentWeapon.GetCurrentDurability () + 1);
			}
		}
	}
}
