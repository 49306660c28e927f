/*
 * Buffs the equipped weapon of the target's controller, adding increasedAttackAmount to attack and
 * durabilityAmount to durability. The AI and the targeting check allow only the caster's own hero,
 * and only while a weapon is equipped.
 */
using UnityEngine;

public class EnchantWeapon : Ability
{
    public int durabilityAmount;
    public int increasedAttackAmount;
    public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard) {
		    // Durability must be above -1; at -1 or below the buff is skipped.
		    if (targetCard.controllingPlayer.currentWeapon != null && targetCard.controllingPlayer.currentWeapon.GetCurrentDurability() > -1) {
			      targetCard.controllingPlayer.currentWeapon.SetCurrentAttack(targetCard.controllingPlayer.currentWeapon.GetCurrentAttack() + increasedAttackAmount);
            targetCard.controllingPlayer.currentWeapon.SetCurrentDurability(targetCard.controllingPlayer.currentWeapon.GetCurrentDurability() + durabilityAmount);
		    }
    }
    public override Character AIFindTarget () {
		if (this.thisCard().controllingPlayer.currentWeapon != null) { return this.thisCard().controllingPlayer.GetHero(); }
		return null;
	}
    public override bool CanTargetCard (Card targetCard)
    {
        if (this.thisCard().controllingPlayer.GetHero () != targetCard) { return false; }
      	// The null check reads the caster's weapon and the durability check reads the target's
      	// weapon; the line above makes both belong to the same player.
      	if (this.thisCard().controllingPlayer.currentWeapon != null && targetCard.controllingPlayer.currentWeapon.GetCurrentDurability() > -1) { return true; }
      	return false;
    }
}
