/*
 * Damage ability that hits its target and then adds two durability to its controller's weapon, but
 * only when a weapon is equipped and its durability is above zero.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

//Basic Damage - Deal damage to target hero or character
public class WindScythe1 : Damage
{
    

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
        // A weapon at 0 durability gains nothing; one at 1 goes to 3.
        if (thisCard().controllingPlayer.currentWeapon != null && thisCard().controllingPlayer.currentWeapon.GetCurrentDurability() > 0)
        {
            thisCard().controllingPlayer.currentWeapon.SetCurrentDurability((thisCard().controllingPlayer.currentWeapon.GetCurrentDurability()+2));
        }
    }
}
