/*
 * Grants modifiedDamage only while the controller has a Sword or Axe equipped; with no weapon or
 * any other type it returns 0.
 */
using UnityEngine;

public class ModifyAttackSwordAndAxesOnly : ModifyAttack {
    public override int GetModifiedAmount (Character defender = null) {
		if (this.thisCard().controllingPlayer.currentWeapon) {
			if ( this.thisCard().controllingPlayer.currentWeapon.weaponType == WeaponType.Sword || this.thisCard().controllingPlayer.currentWeapon.weaponType == WeaponType.Axe) { return this.modifiedDamage; }
		}
		return 0;
	}
}
