/*
 * Grants modifiedDamage only while the controller has a Club or Hammer equipped; otherwise it
 * returns 0.
 */
using UnityEngine;

public class ModifyAttackClubsAndHammersOnly : ModifyAttack {
    public override int GetModifiedAmount (Character defender) {
		if (this.thisCard().controllingPlayer.currentWeapon) {
			if ( this.thisCard().controllingPlayer.currentWeapon.weaponType == WeaponType.Club || this.thisCard().controllingPlayer.currentWeapon.weaponType == WeaponType.Hammer) { return this.modifiedDamage; }
		}
		return 0;
	}
}
