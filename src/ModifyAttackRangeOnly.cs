/*
 * Grants modifiedDamage only while the controller has a ranged weapon equipped; otherwise it
 * returns 0.
 */
using UnityEngine;

public class ModifyAttackRangeOnly : ModifyAttack
{
    public override int GetModifiedAmount (Character defender = null) {
		if (this.thisCard().controllingPlayer.currentWeapon && this.thisCard().controllingPlayer.currentWeapon.isRanged) { return this.modifiedDamage; }
		return 0;
	}
}
