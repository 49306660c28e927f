/*
 * Keeps a curse effect in step with how many triggering cards sit in a player's hand. Drawing,
 * returning or removing a triggering card, or summoning while one is in hand, queues the relevant
 * hero and stacks a trigger. Each resolution strips this card's effects from that hero and their
 * cards in play, then reapplies them to match the new count. The handlers are bus subscriptions
 * that are added at start and removed on destroy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillCursedWeakness : Ability
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // Heroes are taken first in, first out, one per resolution, so each stacked trigger uses
        // the entry its handler added.
        Hero hero = this.newTargets[0];
        this.newTargets.RemoveAt(0);
        // ToArray makes a copy, so removing effects inside the loop does not change the collection
        // being enumerated.
        foreach (CardEffect cardEffect in hero.currentEffects.ToArray())
        {
            if (cardEffect.originatingCard == this.thisCard())
            {
                hero.RemoveCardEffect(cardEffect, null);
            }
        }
        // Removing every earlier application first makes the steps below a full recount rather
        // than a pile-up on old copies.
        using (List<Card>.Enumerator cardsInPlayEnumerator = hero.controllingPlayer.cardsInPlay.GetEnumerator())
        {
            while (cardsInPlayEnumerator.MoveNext())
            {
                foreach (CardEffect creatureEffect in cardsInPlayEnumerator.Current.currentEffects.ToArray())
                {
                    if (creatureEffect.originatingCard == this.thisCard())
                    {
                        cardsInPlayEnumerator.Current.RemoveCardEffect(creatureEffect, null);
                    }
                }
            }
        }
        int matchingCardsInHand = 0;
        using (List<Card>.Enumerator handEnumerator = hero.controllingPlayer.cardsInHand.GetEnumerator())
        {
            while (handEnumerator.MoveNext())
            {
                // Each hand card's originalTemplate is compared with the listed templates, so
                // every copy of a triggering card counts.
                if (this.triggeringCards.Contains(handEnumerator.Current.originalTemplate))
                {
                    matchingCardsInHand++;
                }
            }
        }
        // Example: two matches apply the effect to the hero twice. Three matches apply it three
        // times to the hero and three times to each card in play, because the board step sits
        // inside this loop.
        for (int i = 0; i < matchingCardsInHand; i++)
        {
            hero.ApplyCardEffect(this.effectToAdd, this);
            if (matchingCardsInHand >= 3)
            {
                foreach (Card card in hero.controllingPlayer.cardsInPlay)
                {
                    ((Creature)card).ApplyCardEffect(this.effectToAdd, this);
                }
            }
        }
    }

    protected override void OtherStartItems()
    {
        base.OtherStartItems();
        base.GC().Bus.Subscribe<CardDrawnEvent>(new Action<CardDrawnEvent>(this.OnCardDrawn));
        base.GC().Bus.Subscribe<CardReturnedToHandEvent>(new Action<CardReturnedToHandEvent>(this.OnCardReturned));
        base.GC().Bus.Subscribe<CardRemovedFromHandEvent>(new Action<CardRemovedFromHandEvent>(this.OnRemovedFromHand));
        base.GC().Bus.Subscribe<CreatureSummonedEvent>(new Action<CreatureSummonedEvent>(this.OnSummoning));
    }

    protected override void OtherOnDestroyItems()
    {
        base.OtherOnDestroyItems();
        base.GC().Bus.Unsubscribe<CardDrawnEvent>(new Action<CardDrawnEvent>(this.OnCardDrawn));
        base.GC().Bus.Unsubscribe<CardReturnedToHandEvent>(new Action<CardReturnedToHandEvent>(this.OnCardReturned));
        base.GC().Bus.Unsubscribe<CardRemovedFromHandEvent>(new Action<CardRemovedFromHandEvent>(this.OnRemovedFromHand));
        base.GC().Bus.Unsubscribe<CreatureSummonedEvent>(new Action<CreatureSummonedEvent>(this.OnSummoning));
    }

    private void OnSummoning(CreatureSummonedEvent gameEvent)
    {
        // Only the summoning player's hand is checked. The first match queues one hero and
        // returns, so one summon stacks at most one trigger.
        using (List<Card>.Enumerator enumerator = gameEvent.creature.controllingPlayer.cardsInHand.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                if (this.triggeringCards.Contains(enumerator.Current.originalTemplate))
                {
                    this.newTargets.Add(gameEvent.creature.controllingPlayer.GetHero());
                    this.GC().StackTrigger(this);
                    return;
                }
            }
        }
    }

    private void OnRemovedFromHand(CardRemovedFromHandEvent gameEvent)
    {
        // Removal is recounted too, so the effect shrinks when a triggering card leaves the hand.
        if (this.triggeringCards.Contains(gameEvent.card.originalTemplate))
        {
            this.newTargets.Add(gameEvent.card.controllingPlayer.GetHero());
            this.GC().StackTrigger(this);
        }
    }

    private void OnCardReturned(CardReturnedToHandEvent gameEvent)
    {
        if (this.triggeringCards.Contains(gameEvent.card.originalTemplate))
        {
            this.newTargets.Add(gameEvent.card.controllingPlayer.GetHero());
            this.GC().StackTrigger(this);
        }
    }

    private void OnCardDrawn(CardDrawnEvent gameEvent)
    {
        if (this.triggeringCards.Contains(gameEvent.card.originalTemplate))
        {
            this.newTargets.Add(gameEvent.card.controllingPlayer.GetHero());
            this.GC().StackTrigger(this);
        }
    }

    /// <summary>
    /// Compared by reference with each card's originalTemplate.
    /// </summary>
    public List<Card> triggeringCards = new List<Card>();

    /// <summary>
    /// Shared queue: the event handlers append to it, and AbilityFunction removes its head.
    /// </summary>
    public List<Hero> newTargets = new List<Hero>();

    public CardEffect effectToAdd;
}
