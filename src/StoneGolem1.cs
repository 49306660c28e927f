/*
 * At the end of its controller's turn, while in play, this creature stacks a trigger. On
 * resolution it gains either one attack or one max and current life.
 */
using System;
using UnityEngine;

public class StoneGolem1 : Ability
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        Creature creatureThis = (Creature)this.thisCard();
        // Integer Range(0, 2) returns 0 or 1, so each outcome has even odds.
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            creatureThis.SetCurrentAttack(creatureThis.GetUnmodifiedCurrentAttack() + 1);
            return;
        }
        else
        {
            creatureThis.maxLife += 1;
            creatureThis.SetCurrentLife(creatureThis.GetCurrentLife() + 1);
        }
    }
    
    public override void OnTurnEnded(TurnEndedEvent gameEvent)
    {
        if (gameEvent.player == this.thisCard().controllingPlayer && ((Creature)this.thisCard()).IsInPlay())
        {
            base.GC().StackTrigger(this);
        }
    }
}
