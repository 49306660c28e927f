/*
 * At the start of each of its controller's turns, while this card is in play, it triggers and
 * applies cardEffect to the opponent's hero.
 */
using System.Collections.Generic;
using UnityEngine;

public class ApplyCardEffectToEnemyHero : ApplyCardEffect
{
    public override List<Card> CalculateTargets(Character target)
    {
        List<Card> targets = new List<Card>();
        targets.Add(thisCard().controllingPlayer.GetOpponent().GetHero());
        return targets;
    }
    public override void OnTurnStarted(TurnStartedEvent gameEvent)
    {
        if (thisCard().controllingPlayer == gameEvent.currentPlayer && ((Character)thisCard()).IsInPlay())
        {
            GC().StackTrigger(this);
        }
    }
}
