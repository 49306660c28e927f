/*
 * When the controller's hero damages the opposing hero outside a counterattack, stacks a trigger
 * that deals damageAmount of damageType to each card the opponent has in play.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillDivineWrath1 : Damage
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // The loop runs over an array copy, so cards that leave play from the damage do not change
        // the collection mid-loop.
        foreach (Card card in this.thisCard().controllingPlayer.GetOpponent().cardsInPlay.ToArray())
        {
            ((Creature)card).TakeDamageFrom(this.thisCard(), this.damageAmount, this.damageType, null, false, false);
        }
    }

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if (gameEvent.attackerCard == this.thisCard().controllingPlayer.GetHero() && gameEvent.defenderCard == this.thisCard().controllingPlayer.GetOpponent().GetHero() && !gameEvent.isCounterAttack)
        {
            base.GC().StackTrigger(this);
        }
    }
}
