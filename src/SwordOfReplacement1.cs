/*
 * Ability that acts only when its controller has no weapon equipped, then equips a new copy of a
 * randomly chosen weapon of replacementType. Candidates come from the starting cards of the
 * roguelike deck menu's full card list, and the equipped weapon is created from that template
 * instead of being the listed card.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class SwordOfReplacement1 : Ability
{
    
    public WeaponType replacementType;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if(thisCard().controllingPlayer.currentWeapon == null)
        {
            List<Card> weaponsInDeck = new List<Card>();
            foreach (Card card in MS().rogueLikeMenu.rogueLikeDeckMenu.allRogueLikeCardsDeck.startingCards)
            {
                if (card is Weapon && ((Weapon)card).weaponType == replacementType)
                {
                    weaponsInDeck.Add(card);
                }
            }
            // Random.Range with int arguments excludes the upper bound, so three matches give
            // index 0, 1 or 2.
            Card weaponToSummon = weaponsInDeck[UnityEngine.Random.Range(0, weaponsInDeck.Count)];
            Weapon weaponInPlay = (Weapon)thisCard().controllingPlayer.CreateCardFromTemplate(weaponToSummon);
            thisCard().controllingPlayer.EquipWeapon(weaponInPlay, false);
        }
    }
}
