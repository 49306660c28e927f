/*
 * Applies cardEffect to every card in the opponent's cardsInPlay.
 */
using System.Collections.Generic;
using UnityEngine;

public class ApplyCardEffectToAllEnemySummons : ApplyCardEffect
{
    public override List<Card> CalculateTargets(Character target)
    {
        List<Card> targets = new List<Card>();
        targets.AddRange(thisCard().controllingPlayer.GetOpponent().cardsInPlay);
        return targets;
    }
    /// <summary>
    /// Returns the controller's own hero as soon as the opponent has a card in play, and null when
    /// they have none; the loop never gets past its first element.
    /// </summary>
    public override Character AIFindTarget()
    {
        foreach (Creature c in thisCard().controllingPlayer.GetOpponent().cardsInPlay)
        {
            return thisCard().controllingPlayer.GetHero();
        }
        return null;
    }

}
