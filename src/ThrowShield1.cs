/*
 * Damage ability that throws its controller's shield: it can target only enemy creatures while a
 * Shield-type weapon is equipped, hits for the shield's current durability, and then shortens the
 * weapon's duration once.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

//Basic Attack - Deal damage to target character
public class ThrowShield1 : Damage
{
    
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            if(thisCard().controllingPlayer.currentWeapon && thisCard().controllingPlayer.currentWeapon.weaponType == WeaponType.Shield)
            {
                // This overwrites the damageAmount field itself; for example, a shield at 3
                // durability makes a 3-damage hit, and that value stays on the ability afterward.
                damageAmount = thisCard().controllingPlayer.currentWeapon.GetCurrentDurability();
            }
            // Zero damage, or no weapon left to throw, skips both the hit and the loss of weapon
            // duration.
            if(damageAmount > 0 && thisCard().controllingPlayer.currentWeapon)
            {
                
                ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
                thisCard().controllingPlayer.currentWeapon.ReduceDuration(false);
            }
        }
    }
    public override bool CanTargetCard(Card targetCard)
    {
        return (base.CanTargetCard(targetCard) &&
            targetCard is Creature &&
            targetCard.controllingPlayer != thisCard().controllingPlayer && 
            thisCard().controllingPlayer.currentWeapon && thisCard().controllingPlayer.currentWeapon.weaponType == WeaponType.Shield);
    }
}
