/*
 * Applies cardEffect only to this card itself and ignores the target parameter.
 */
using System.Collections.Generic;
using UnityEngine;

public class ApplyCardEffectToSelf : ApplyCardEffect
{
    public override List<Card> CalculateTargets(Character target)
    {
        List<Card> targets = new List<Card>();
        targets.Add(thisCard());
        return targets;
    }
}
