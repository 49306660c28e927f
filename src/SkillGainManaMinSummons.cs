/*
 * Grants extra resources for this turn to the controller of a targeted Character, gated on how
 * many cards that player has in play.
 */
using UnityEngine;

public class SkillGainManaMinSummons : Ability
{
    public int manaToGain = 1;
    public int minSummons = 1;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // Does nothing unless the target is an in-play Character and its controller holds at least
        // minSummons cards in play.
        if (targetCard is Character && ((Character)targetCard).IsInPlay() && targetCard.controllingPlayer.cardsInPlay.Count >= minSummons)
        {
            targetCard.controllingPlayer.SetResourcesThisTurn(targetCard.controllingPlayer.GetResourcesThisTurn() + manaToGain);
        }

    }
}
