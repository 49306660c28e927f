/*
 * Applies cardEffect to Character targets and lengthens it on friendly ones: with the default
 * durationIncrease of 1, an applied effect at currentDuration 2 ends at 3.
 */
using UnityEngine;

public class ApplyCardEffectFriendlyIncreaseDuration : ApplyCardEffect
{
    public int durationIncrease = 1;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // Unlike the base class, this has no in-play check, and targets that are not Characters
        // get nothing.
        if (targetCard is Character character)
        {
            CardEffect effect = character.ApplyCardEffect(cardEffect, this);
            if (targetCard.controllingPlayer == thisCard().controllingPlayer)
            {
                effect.currentDuration += durationIncrease;
            }

        }
    }
}
