/*
 * When the controller's hero deals damage with a sword equipped, a one-in-five roll may stack a
 * trigger that adds one durability to the current weapon.
 */
using System;
using UnityEngine;

public class SkillSwordSpecialization1 : Ability
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // The sword check repeats at resolution because the weapon may have changed since the
        // trigger was stacked.
        if (this.thisCard().controllingPlayer.currentWeapon != null && this.thisCard().controllingPlayer.currentWeapon.weaponType == WeaponType.Sword)
        {
            this.thisCard().controllingPlayer.currentWeapon.SetCurrentDurability(this.thisCard().controllingPlayer.currentWeapon.GetCurrentDurability() + 1);
        }
    }

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        // Integer Random.Range excludes its upper bound, so the roll is 1 to 5 and passes one time
        // in five.
        if (gameEvent.amount > 0 && gameEvent.attackerCard == this.thisCard().controllingPlayer.GetHero() && gameEvent.defenderCard is Character && 
            this.thisCard().controllingPlayer.currentWeapon != null && this.thisCard().controllingPlayer.currentWeapon.weaponType == WeaponType.Sword && UnityEngine.Random.Range(1, 6) == 1)
        {
            base.GC().StackTrigger(this);
        }
    }
}
