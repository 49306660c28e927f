/*
 * Damage ability that can target only creatures. It hits the target for damageAmount, then lowers
 * the mana cost of one random weapon in its controller's hand by manaCostModification, with zero
 * as the lowest cost. With no weapon in hand, only the hit happens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

//Basic Attack - Deal damage to target character
public class WieldWeapon1 : Damage
{
    
    public int manaCostModification;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        ((Creature)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
        List<Card> weaponCardsInHand = new List<Card>();
        foreach(Card card in thisCard().controllingPlayer.cardsInHand)
        {
            if(card is Weapon)
            {
                weaponCardsInHand.Add(card);
            }
        }
        if(weaponCardsInHand.Count > 0)
        {
            Card cardToModify = weaponCardsInHand[UnityEngine.Random.Range(0,weaponCardsInHand.Count)];
            // The cost is built from the unmodified cost; a weapon costing 3 with modification 5
            // becomes 0.
            cardToModify.SetModifiedManaCost(Mathf.Max(0, cardToModify.GetUnmodifiedManaCost() - manaCostModification));
        }
    }
    public override bool CanTargetCard(Card targetCard)
    {
        return (base.CanTargetCard(targetCard) && targetCard is Creature);
    }
}
