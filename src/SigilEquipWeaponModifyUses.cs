using System;
using UnityEngine;

public class SigilEquipWeaponModifyUses : Ability
{
    public int modifyUses = -1;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (thisCard().controllingPlayer.currentWeapon != null)
        {
            int num = thisCard().controllingPlayer.currentWeapon.GetCurrentDurability();
            // Floored at 0. With the default of -1, durability 3 becomes 2 and 0 stays 0.
            num = Mathf.Max(0, num + modifyUses);
            thisCard().controllingPlayer.currentWeapon.SetCurrentDurability(num);
        }
    }

    public override void OnWeaponEquipped(WeaponEquippedEvent gameEvent)
    {
        // Any weapon the controller equips triggers this.
        if (gameEvent.card.controllingPlayer == thisCard().controllingPlayer && ((Sigil)thisCard()).IsInPlay())
        {
            GC().StackTrigger(this);
        }
    }
}
