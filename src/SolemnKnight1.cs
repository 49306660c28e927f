/*
 * While this creature is in play, each armor gain by its controller's hero stacks a trigger that
 * applies cardEffect to it. The armor event comes through a bus subscription made at start and
 * dropped on destroy.
 */
using System;
using UnityEngine;

public class SolemnKnight1 : Ability
{
    public CardEffect cardEffect;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // Checked again at resolution, as the creature may leave play after stacking.
        if (((Creature)this.thisCard()).IsInPlay())
        {
            ((Creature)this.thisCard()).ApplyCardEffect(this.cardEffect, this);
        }
    }

    protected override void OtherStartItems()
    {
        base.OtherStartItems();
        GC().Bus.Subscribe<HeroArmorAddedEvent>(new Action<HeroArmorAddedEvent>(this.OnArmorAdded));
    }

    protected override void OtherOnDestroyItems()
    {
        base.OtherOnDestroyItems();
        GC().Bus.Unsubscribe<HeroArmorAddedEvent>(new Action<HeroArmorAddedEvent>(this.OnArmorAdded));
    }

    private void OnArmorAdded(HeroArmorAddedEvent gameEvent)
    {
        if (gameEvent.targetCard == this.thisCard().controllingPlayer.GetHero() && ((Creature)this.thisCard()).IsInPlay())
        {
            base.GC().StackTrigger(this);
        }
    }
}
