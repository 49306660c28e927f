/*
 * Applies all of cardEffects to the controller's hero and ignores the target parameter.
 */
using System.Collections.Generic;
using UnityEngine;

public class ApplyCardEffectsToHero : ApplyCardEffects
{
    public override List<Card> CalculateTargets(Character target)
    {
        List<Card> targets = new List<Card>();
        targets.Add(thisCard().controllingPlayer.GetHero());
        return targets;
    }
}
