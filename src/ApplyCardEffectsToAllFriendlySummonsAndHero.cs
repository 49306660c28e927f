/*
 * Targets every card in the controller's cardsInPlay followed by the controller's hero, and
 * applies all of cardEffects to each one.
 */
using System.Collections.Generic;
using UnityEngine;

public class ApplyCardEffectsToAllFriendlySummonsAndHero : ApplyCardEffects
{
    public override List<Card> CalculateTargets(Character target)
    {
        List<Card> targets = new List<Card>();
        targets.AddRange(thisCard().controllingPlayer.cardsInPlay);
        targets.Add(thisCard().controllingPlayer.GetHero());
        return targets;
    }
}
