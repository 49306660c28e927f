/*
 * Each time the controller equips a weapon, a trigger is stacked. On resolution it adds
 * attackToAdd attack and usesToAdd durability to whatever weapon is current then.
 */
using System;
using UnityEngine;

public class SkillWeaponEquippedBonus : Ability
{
    public int attackToAdd;
    public int usesToAdd;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (this.thisCard().controllingPlayer.currentWeapon != null)
        {
            // Zero or negative amounts are skipped, so only increases are applied.
            if (this.attackToAdd > 0)
            {
                this.thisCard().controllingPlayer.currentWeapon.SetCurrentAttack(this.thisCard().controllingPlayer.currentWeapon.GetCurrentAttack() + this.attackToAdd);
            }
            if (this.usesToAdd > 0)
            {
                this.thisCard().controllingPlayer.currentWeapon.SetCurrentDurability(this.thisCard().controllingPlayer.currentWeapon.GetCurrentDurability() + this.usesToAdd);
            }
        }
    }

    public override void OnWeaponEquipped(WeaponEquippedEvent gameEvent)
    {
        if (this.thisCard().controllingPlayer == gameEvent.card.controllingPlayer)
        {
            base.GC().StackTrigger(this);
        }
    }
}
