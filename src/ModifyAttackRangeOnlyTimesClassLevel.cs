/*
 * With a ranged weapon equipped, returns modifiedDamage times the hero's level in
 * heroClassMultiplier, so 2 at level 3 gives 6; otherwise it returns 0.
 */
using UnityEngine;

public class ModifyAttackRangeOnlyTimesClassLevel : ModifyAttack {
    public HeroClass heroClassMultiplier;
    public override int GetModifiedAmount (Character defender = null) {
		if (this.thisCard().controllingPlayer.currentWeapon && this.thisCard().controllingPlayer.currentWeapon.isRanged) {
            return this.modifiedDamage * this.thisCard().controllingPlayer.GetHero().GetLevelForClass(this.heroClassMultiplier);
        }
        return 0;
	}
}
