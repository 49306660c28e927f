/*
 * Applies every effect in cardEffects to this card itself, whatever targetCard is passed in.
 */
using UnityEngine;

public class ApplyCardEffectsToSelf : ApplyCardEffects
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        foreach (CardEffect cardEffect in cardEffects)
        {
            thisCard().ApplyCardEffect(cardEffect, this);
        }
    }
}
