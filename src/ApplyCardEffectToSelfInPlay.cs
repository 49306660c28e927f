/*
 * At the start of each of its controller's turns, if this card is a Character in play, it triggers
 * and applies cardEffect to itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class ApplyCardEffectToSelfInPlay : ApplyCardEffect
{
    public override List<Card> CalculateTargets(Character target)
    {
        List<Card> targets = new List<Card>();
        targets.Add(thisCard());
        return targets;
    }
    public override void OnTurnStarted(TurnStartedEvent gameEvent)
    {
        if (thisCard().controllingPlayer == gameEvent.currentPlayer && thisCard() is Character && ((Character)thisCard()).IsInPlay())
        {
            GC().StackTrigger(this);
        }
    }
}
