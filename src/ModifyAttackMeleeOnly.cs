/*
 * Grants modifiedDamage only while the controller has a non-ranged weapon equipped; otherwise it
 * returns 0.
 */
using UnityEngine;

public class ModifyAttackMeleeOnly : ModifyAttack
{
    public override int GetModifiedAmount (Character defender) {
		if (this.thisCard().controllingPlayer.currentWeapon && !this.thisCard().controllingPlayer.currentWeapon.isRanged) { return this.modifiedDamage; }
		return 0;
	}
}
