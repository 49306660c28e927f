/*
 * Damage ability that needs an equipped weapon and at least one enemy in play. It hits every
 * opposing card in play for the weapon's attack plus one in the weapon's damage type, then
 * shortens the weapon's duration once.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

//Basic Attack - Deal damage to target character
public class WeaponLash1 : Damage
{
    
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (thisCard().controllingPlayer.currentWeapon != null)
        {
            // This overwrites the damageAmount field; a weapon at 2 attack deals 3 to each enemy.
            damageAmount = thisCard().controllingPlayer.currentWeapon.GetCurrentAttack() + 1;
            damageType = thisCard().controllingPlayer.currentWeapon.damageType;
            foreach(Card card in thisCard().controllingPlayer.GetOpponent().cardsInPlay)
            {
                ((Creature)card).TakeDamageFrom(thisCard(), damageAmount, damageType);
            }
            // The weapon is shortened once however many enemies were hit, and it is not discarded.
            thisCard().controllingPlayer.currentWeapon.ReduceDuration(false);
        }
    }

    public override bool CanTargetCard(Card targetCard)
    {
        return (base.CanTargetCard(targetCard) &&
            thisCard().controllingPlayer.currentWeapon != null &&
            thisCard().controllingPlayer.GetOpponent().cardsInPlay.Count > 0);
    }
}
