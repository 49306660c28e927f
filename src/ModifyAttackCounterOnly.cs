/*
 * Grants modifiedDamage only when it is not the controller's turn. A hero also needs a non-ranged
 * weapon equipped, while a creature needs nothing more; otherwise it returns 0.
 */
using UnityEngine;

public class ModifyAttackCounterOnly : ModifyAttack {
    public override int GetModifiedAmount (Character defender) {
		if (this.thisCard() is Hero && this.thisCard().controllingPlayer.currentWeapon && !this.thisCard().controllingPlayer.currentWeapon.isRanged && this.thisCard().controllingPlayer != GC().GetCurrentPlayer()) { return this.modifiedDamage; }
		if (this.thisCard() is Creature && this.thisCard().controllingPlayer != GC().GetCurrentPlayer()) { return this.modifiedDamage; }
        return 0;
	}
}
