/*
 * Adds one durability to the controller's equipped weapon when it is a shield, and ignores
 * targetCard; a durability of 2 becomes 3.
 */
using UnityEngine;

public class AddUseToEquippedShield : Ability
{
   
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // The first check means weaponType is only read when a weapon is equipped.
        if (thisCard().controllingPlayer.currentWeapon && thisCard().controllingPlayer.currentWeapon.weaponType == WeaponType.Shield)
        {
            thisCard().controllingPlayer.currentWeapon.SetCurrentDurability(thisCard().controllingPlayer.currentWeapon.GetCurrentDurability() + 1);
        }
    }
}
