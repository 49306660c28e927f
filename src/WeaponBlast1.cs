/*
 * Damage ability that spends its controller's weapon for a single hit equal to the weapon's attack
 * plus one, using the weapon's damage type. If the hit takes the target out of play, two flags
 * decide whether this card goes into its controller's deck or hand. The weapon is discarded after
 * every hit, whether or not the target survives.
 */
using System;
using System.Linq;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

//Basic Attack - Deal damage to target character
public class WeaponBlast1 : Damage
{
    
    public bool targetDestroyedToDeck;
    public bool targetDestroyedToHand;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character && ((Character)targetCard).IsInPlay() && thisCard().controllingPlayer.currentWeapon != null)
        {
            // This overwrites the damageAmount and damageType fields; a weapon with 3 attack makes
            // a 4-damage hit.
            damageAmount = thisCard().controllingPlayer.currentWeapon.GetCurrentAttack() + 1;
            damageType = thisCard().controllingPlayer.currentWeapon.damageType;
            ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
            if (!((Character)targetCard).IsInPlay())
            {
                // When both flags are set, the deck flag wins; when neither is set, this card is
                // not moved.
                if(targetDestroyedToDeck)
                {
                    // Random.Range with int arguments gives an index from 0 to Count minus 1, or 0
                    // when the deck is empty.
                    thisCard().controllingPlayer.PutCardIntoDeck(thisCard(), UnityEngine.Random.Range(0,
                        thisCard().controllingPlayer.cardsInDeck.Count));
                }
                else if(targetDestroyedToHand && !((Character)targetCard).IsInPlay())
                {
                    thisCard().controllingPlayer.ReturnCardToHand(thisCard());
                }
            }
            thisCard().controllingPlayer.DiscardCard(thisCard().controllingPlayer.currentWeapon);
        }
    }
    public override bool CanTargetCard(Card targetCard)
    {
        return (base.CanTargetCard(targetCard) &&
            thisCard().controllingPlayer.currentWeapon != null);
    }
}
