/*
 * Base for the effect-applying abilities: applies cardEffect to each target and passes this
 * ability as the source.
 */
using UnityEngine;

public class ApplyCardEffect : Ability
{
    public CardEffect cardEffect;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // Characters no longer in play are skipped, while targets that are not Characters still
        // receive the effect.
        if (targetCard is Character && !(targetCard as Character).IsInPlay())
        {
            return;
        }
        targetCard.ApplyCardEffect(cardEffect, this);
    }
}
