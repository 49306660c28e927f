/*
 * Adds durabilityAmount to the current weapon each time the controller equips one, through a
 * trigger stacked on the equip event.
 */
using System;
using UnityEngine;

public class SkillWeaponSpecialization : Ability
{
    public int durabilityAmount;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // The weapon is found through the target card's controller, not this card's.
        if (targetCard.controllingPlayer.currentWeapon != null)
        {
            targetCard.controllingPlayer.currentWeapon.SetCurrentDurability(targetCard.controllingPlayer.currentWeapon.GetCurrentDurability() + this.durabilityAmount);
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
