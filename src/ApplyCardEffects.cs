/*
 * Applies each CardEffect in cardEffects to the target in list order, passing this ability as the
 * source; there is no in-play check, and an empty list applies nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class ApplyCardEffects : Ability
{
    public List<CardEffect> cardEffects;
    

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        foreach (CardEffect cardEffect in cardEffects)
        {
            targetCard.ApplyCardEffect(cardEffect, this);
        }
    }
}
