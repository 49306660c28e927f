/*
 * While this sigil is in play, each spell its controller draws or gets back to hand is queued and
 * a trigger is stacked. On resolution, the oldest queued spell has its cost set to its unmodified
 * cost plus costModification, floored at zero, provided it is still in hand. Bus subscriptions are
 * added in OtherStartItems and removed in OtherOnDestroyItems.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SigilAmplification2 : Ability
{
    /// <summary>
    /// Spells drawn or returned, oldest first; each stacked trigger takes the oldest.
    /// </summary>
    private List<Spell> spellsInHand = new List<Spell>();
    public int costModification;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        Spell spellInHand = spellsInHand[0];
        spellsInHand.RemoveAt(0);
        // A spell that left hand before resolution is skipped, but its entry is still dequeued.
        if (spellInHand.controllingPlayer.cardsInHand.Contains(spellInHand))
        {
            // For example, unmodified cost 3 with costModification -2 gives 1, and with -5 the sum
            // of -2 is clamped to 0. Because the cost is rebuilt from the unmodified value, it
            // replaces any earlier modified cost.
            spellInHand.SetModifiedManaCost(Mathf.Max(0, spellInHand.GetUnmodifiedManaCost() + costModification));
        }
    }

    protected override void OtherStartItems()
    {
        base.OtherStartItems();
        GC().Bus.Subscribe<CardDrawnEvent>(new Action<CardDrawnEvent>(OnCardDrawn));
        GC().Bus.Subscribe<CardReturnedToHandEvent>(new Action<CardReturnedToHandEvent>(OnCardReturned));
    }

    protected override void OtherOnDestroyItems()
    {
        base.OtherOnDestroyItems();
        GC().Bus.Unsubscribe<CardDrawnEvent>(new Action<CardDrawnEvent>(OnCardDrawn));
        GC().Bus.Unsubscribe<CardReturnedToHandEvent>(new Action<CardReturnedToHandEvent>(OnCardReturned));
    }

    private void OnCardDrawn(CardDrawnEvent gameEvent)
    {
        if (gameEvent.playerWhoDrew == thisCard().controllingPlayer 
            && gameEvent.card is Spell 
            && ((Sigil)thisCard()).IsInPlay())
        {
            spellsInHand.Add((Spell)gameEvent.card);
            GC().StackTrigger(this);
        }
    }

    private void OnCardReturned(CardReturnedToHandEvent gameEvent)
    {
        if (gameEvent.playerWhoDrew == thisCard().controllingPlayer
            && gameEvent.card is Spell
            && ((Sigil)thisCard()).IsInPlay())
        {
            spellsInHand.Add((Spell)gameEvent.card);
            GC().StackTrigger(this);
        }
    }
}
