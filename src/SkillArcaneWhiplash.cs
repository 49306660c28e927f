/*
 * Every spell or artifact cast stacks a trigger that deals damageAmount of damageType to the
 * opposing hero, whoever cast the card, since the handler never checks the caster. Cast events
 * arrive through a bus subscription that is added at start and removed on destroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillArcaneWhiplash : Damage
{
    protected override void OtherStartItems()
    {
        base.OtherStartItems();
        base.GC().Bus.Subscribe<CastableCastEvent>(new Action<CastableCastEvent>(this.OnCardCast));
    }

    protected override void OtherOnDestroyItems()
    {
        base.OtherOnDestroyItems();
        base.GC().Bus.Unsubscribe<CastableCastEvent>(new Action<CastableCastEvent>(this.OnCardCast));
    }

    /// <summary>
    /// The target is always the opposing hero, whatever argument is passed.
    /// </summary>
    public override List<Card> CalculateTargets(Character target)
    {
        List<Card> targets = new List<Card>();
        targets.Add(this.thisCard().controllingPlayer.GetOpponent().GetHero());
        return targets;
    }

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        ((Character)targetCard).TakeDamageFrom(this.thisCard(), this.damageAmount, this.damageType, null, false, false);
    }

    public void OnCardCast(CastableCastEvent gameEvent)
    {
        if (gameEvent.card is Spell || gameEvent.card is Artifact)
        {
            base.GC().StackTrigger(this);
        }
    }
}
