/*
 * Ability whose CalculateTargets always returns only its own card. It grants one more attack this
 * turn if the card has none left, but only while the opposing hero's life is at or below
 * percentageLifeThreshold percent of its maximum.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ToughBrute1 : Ability
{
    
    public int percentageLifeThreshold;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // Dividing by 100f avoids integer truncation: threshold 25 with max life 30 gives 7.5, so
        // life 7 qualifies and life 8 does not.
        if (targetCard is Character && ((Character)targetCard).IsInPlay() && 
        ((Character)targetCard).GetAttacksRemainingThisTurn() == 0 && 
        thisCard().controllingPlayer.GetOpponent().GetHero().GetCurrentLife() <= 
            (percentageLifeThreshold / 100f) * thisCard().controllingPlayer.GetOpponent().GetHero().maxLife)
        {
            ((Character)targetCard).SetAttacksRemainingThisTurn(1);
        }

    }

    public override List<Card> CalculateTargets(Character target = null)
    {
        List<Card> targets = new List<Card>();
        targets.Add(thisCard());
        return targets;
    }
}
