/*
 * Ability that shifts the mana cost of every weapon in its controller's hand by
 * modificationAmount, with zero as the lowest cost.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class WeaponsInHandCostModifed : Ability
{
    
    public int modificationAmount;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        foreach(Card card in thisCard().controllingPlayer.cardsInHand)
        {
            if(card is Weapon)
            {
                // The new cost is built from the unmodified cost, not the current one; a cost of 2
                // with modification -3 becomes 0.
                card.SetModifiedManaCost(Mathf.Max(0, card.GetUnmodifiedManaCost() + modificationAmount));
            }
        }
    }
}
