/*
 * If the controller has a Shield-type weapon equipped, adds armor to its hero equal to that
 * weapon's current durability.
 */
using UnityEngine;

public class BarrierWarden1 : Ability
{
	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (thisCard().controllingPlayer.currentWeapon && thisCard().controllingPlayer.currentWeapon.weaponType == WeaponType.Shield) {
			int armorToGive = thisCard().controllingPlayer.currentWeapon.GetCurrentDurability();
			thisCard().controllingPlayer.GetHero().AddArmor(thisCard(), armorToGive);
		}
	}
}
