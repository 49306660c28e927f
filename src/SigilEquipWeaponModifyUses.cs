/*
 * Whenever its controller equips a weapon while this sigil is in play, the current weapon's
 * durability changes by modifyUses and is floored at zero.
 */
using System;
using UnityEngine;

public class SigilEquipWeaponModifyUses : Ability
{
    public int modifyUses = -1;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (thisCard().controllingPlayer.currentWeapon != null)
        {
            int durability = thisCard().controllingPlayer.currentWeapon.GetCurrentDurability();
            // For example, durability 2 with modifyUses -1 gives 1, and with -3 the sum of -1 is
            // clamped to 0.
            durability = Mathf.Max(0, durability + modifyUses);
            thisCard().controllingPlayer.currentWeapon.SetCurrentDurability(durability);
        }
    }

    public override void OnWeaponEquipped(WeaponEquippedEvent gameEvent)
    {
        if (gameEvent.card.controllingPlayer == thisCard().controllingPlayer && ((Sigil)thisCard()).IsInPlay())
        {
            GC().StackTrigger(this);
        }
    }
}
