/*
 * Applies cardEffect to each card in the opponent's cardsInPlay and then to the opponent's hero,
 * which is added to the list last.
 */
using System.Collections.Generic;
using UnityEngine;

public class ApplyCardEffectToAllEnemySummonsAndHero : ApplyCardEffect
{
    public override List<Card> CalculateTargets(Character target)
    {
        List<Card> targets = new List<Card>();
        targets.AddRange(thisCard().controllingPlayer.GetOpponent().cardsInPlay);
        targets.Add(thisCard().controllingPlayer.GetOpponent().GetHero());
        return targets;
    }
}
