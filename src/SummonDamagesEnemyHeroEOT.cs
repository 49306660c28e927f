/*
 * Stacks the inherited enemy-hero damage trigger at the end of each of its controller's turns
 * while this creature is in play.
 */
using System;
using UnityEngine;

public class SummonDamagesEnemyHeroEOT : DamageEnemyHero
{
    public override void OnTurnEnded(TurnEndedEvent gameEvent)
    {
        if (((Creature)this.thisCard()).IsInPlay() && this.thisCard().controllingPlayer == gameEvent.player)
        {
            base.GC().StackTrigger(this);
        }
    }
}
