/*
 * Changes the mana cost of each creature its controller draws or gets back into hand. Both bus
 * handlers queue the creature and stack one trigger each. Each resolution takes the oldest queued
 * creature, so the queue and the triggers stay paired in order. The handlers are subscribed at
 * start and unsubscribed on destroy.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class SkillSummoningEase : Ability
{
    public int costModification;
    private List<Creature> summonsInHand = new List<Creature>();

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (this.summonsInHand.Count > 0)
        {
            Creature creature = this.summonsInHand[0];
            if (creature.controllingPlayer.cardsInHand.Contains(creature))
            {
                // The new cost is built from the unmodified cost and clamped at zero: unmodified 3
                // with costModification -5 gives 0. A creature no longer in hand keeps its cost
                // but is still dequeued below.
                creature.SetModifiedManaCost(Mathf.Max(0, creature.GetUnmodifiedManaCost() + this.costModification));
            }
            this.summonsInHand.RemoveAt(0);
        }
    }

    protected override void OtherStartItems()
    {
        base.OtherStartItems();
        base.GC().Bus.Subscribe<CardDrawnEvent>(new Action<CardDrawnEvent>(this.OnCardDrawn));
        base.GC().Bus.Subscribe<CardReturnedToHandEvent>(new Action<CardReturnedToHandEvent>(this.OnCardReturned));
    }

    protected override void OtherOnDestroyItems()
    {
        base.OtherOnDestroyItems();
        base.GC().Bus.Unsubscribe<CardDrawnEvent>(new Action<CardDrawnEvent>(this.OnCardDrawn));
        base.GC().Bus.Unsubscribe<CardReturnedToHandEvent>(new Action<CardReturnedToHandEvent>(this.OnCardReturned));
    }

    private void OnCardDrawn(CardDrawnEvent gameEvent)
    {
        if (gameEvent.playerWhoDrew == this.thisCard().controllingPlayer && gameEvent.card is Creature)
        {
            this.summonsInHand.Add((Creature)gameEvent.card);
            base.GC().StackTrigger(this);
        }
    }

    private void OnCardReturned(CardReturnedToHandEvent gameEvent)
    {
        if (gameEvent.playerWhoDrew == this.thisCard().controllingPlayer && gameEvent.card is Creature)
        {
            this.summonsInHand.Add((Creature)gameEvent.card);
            base.GC().StackTrigger(this);
        }
    }
}
