/*
 * When the controller equips a weapon from the delayed zone, stacks a trigger. It raises the
 * attack of whatever weapon they hold at resolution by amountOfDamageToAdd, one by default; if
 * they hold no weapon then, nothing happens.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillDelayedWeapon : Ability
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (this.thisCard().controllingPlayer.currentWeapon != null)
        {
            this.thisCard().controllingPlayer.currentWeapon.SetCurrentAttack(this.thisCard().controllingPlayer.currentWeapon.GetCurrentAttack() + this.amountOfDamageToAdd);
        }
    }

    public override void OnWeaponEquipped(WeaponEquippedEvent gameEvent)
    {
        if (gameEvent.castFromDelayedZone && gameEvent.card.controllingPlayer == this.thisCard().controllingPlayer)
        {
            base.GC().StackTrigger(this);
        }
    }

    public int amountOfDamageToAdd = 1;
}
