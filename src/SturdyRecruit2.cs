using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Puts a new card into the controller's hand, made from a random weapon among the level 2 cards
/// listed by the rogue-like deck menu.
/// </summary>
public class SturdyRecruit2 : Ability
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        var weapons = MS().rogueLikeMenu.rogueLikeDeckMenu.GetAllCardsForLevel(2);
        // Looping over an array copy lets non-weapons be removed from the list without disturbing
        // the loop.
        foreach (Card card in weapons.ToArray())
        {
            if (!(card is Weapon))
            {
                weapons.Remove(card);
            }
        }
        Card newWeapon = this.thisCard().controllingPlayer.CreateCardFromTemplate(weapons[UnityEngine.Random.Range(0, weapons.Count)]);
        this.thisCard().controllingPlayer.ReturnCardToHand(newWeapon);
    }
}
