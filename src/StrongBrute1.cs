/*
 * Gives this character one more attack this turn when it has none left and its controller's hero
 * is at or below percentageLifeThreshold percent of max life.
 */
using UnityEngine;
using System.Collections.Generic;

public class StrongBrute1 : Ability
{
    public int percentageLifeThreshold;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // With a threshold of 50 and max life 30, the hero must be at 15 or less.
        if (targetCard is Character && ((Character)targetCard).IsInPlay() && ((Character)targetCard).GetAttacksRemainingThisTurn() == 0 && 
            this.thisCard().controllingPlayer.GetHero().GetCurrentLife() <= this.percentageLifeThreshold / 100f * this.thisCard().controllingPlayer.GetHero().maxLife)
        {
            ((Character)targetCard).SetAttacksRemainingThisTurn(1);
        }
    }

    public override List<Card> CalculateTargets(Character target = null)
    {
        List<Card> targets = new List<Card>();
        targets.Add(this.thisCard());
        return targets;
    }
}
