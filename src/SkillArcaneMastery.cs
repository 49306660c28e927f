/*
 * Each spell its controller casts stacks a trigger, on either player's turn. The trigger hits the
 * opposing hero with damage scaled by the hero's Mage level. Cast events come from a bus
 * subscription that is added at start and removed on destroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillArcaneMastery : Damage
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

    public override List<Card> CalculateTargets(Character target)
    {
        List<Card> targets = new List<Card>();
        targets.Add(this.thisCard().controllingPlayer.GetOpponent().GetHero());
        return targets;
    }

    /// <summary>
    /// Damage is floor(damageAmount × Mage level / 2). With damageAmount 3 and level 5, 15 / 2 =
    /// 7.5 floors to 7; with damageAmount 1 and level 1, 0.5 floors to 0.
    /// </summary>
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        ((Character)targetCard).TakeDamageFrom(this.thisCard(), Mathf.FloorToInt((this.damageAmount * this.thisCard().controllingPlayer.GetHero().GetLevelForClass(HeroClass.Mage)) / 2f), this.damageType, null, false, false);
    }

    public void OnCardCast(CastableCastEvent gameEvent)
    {
        if (gameEvent.card is Spell && gameEvent.card.controllingPlayer == this.thisCard().controllingPlayer)
        {
            base.GC().StackTrigger(this);
        }
    }
}
