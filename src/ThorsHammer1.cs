/*
 * Weapon ability that triggers when its controller's hero attacks while this card is the equipped
 * weapon. Its targetCard argument is ignored: the damage goes to a random pick among the
 * opponent's cards in play and the opponent's hero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

//Basic Attack - Deal damage to target character
public class ThorsHammer1 : Damage
{
    

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        List<Card> targetsInList = new List<Card>();
        targetsInList.AddRange(thisCard().controllingPlayer.GetOpponent().cardsInPlay);
        targetsInList.Add(thisCard().controllingPlayer.GetOpponent().GetHero());
        // The hero is one extra entry: with two enemy creatures each of the three candidates has a
        // one-in-three chance, and with none the hero is always hit.
        Card targetForDamage = targetsInList[UnityEngine.Random.Range(0, targetsInList.Count)];
        ((Character)targetForDamage).TakeDamageFrom(thisCard(), damageAmount, damageType);
    }

    public override void OnCharacterAttacks(CharacterAttacksEvent gameEvent)
    {
        if (gameEvent.sourceCard == thisCard().controllingPlayer.GetHero() && thisCard().controllingPlayer.currentWeapon == thisCard())
        {
            GC().StackTrigger(this);
        }
    }
}
