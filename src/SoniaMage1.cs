/*
 * At the start of its controller's turn, while in play, this character stacks a trigger. On
 * resolution it deals damageAmount (1 by default) of damageType (fire by default) to each card the
 * opponent has in play.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class SoniaMage1 : Ability
{
    public int damageAmount = 1;
    public DamageType damageType = DamageType.Fire;
    
    public override List<Card> CalculateTargets(Character target)
    {
        List<Card> targets = new List<Card>();
        // An empty opponent board yields an empty list, so nothing is hit.
        if (this.thisCard().controllingPlayer.GetOpponent().cardsInPlay.Count > 0)
        {
            targets.AddRange(this.thisCard().controllingPlayer.GetOpponent().cardsInPlay);
        }
        return targets;
    }

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // Non-character cards among the targets are skipped.
        if (targetCard is Character)
        {
            ((Character)targetCard).TakeDamageFrom(this.thisCard(), this.damageAmount, this.damageType);
        }
    }

    public override Character AIFindTarget()
    {
        return this.thisCard().controllingPlayer.GetHero();
    }

    public override void OnTurnStarted(TurnStartedEvent gameEvent)
    {
        if (this.thisCard().controllingPlayer == gameEvent.currentPlayer && ((Character)this.thisCard()).IsInPlay())
        {
            base.GC().StackTrigger(this);
        }
    }
}
