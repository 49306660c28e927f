/*
 * While this sigil is in play, each creature card its controller draws or gets back to hand stacks
 * a trigger. The trigger sets that card's cost to its unmodified cost plus costModification,
 * floored at zero. Subscriptions are added in OtherStartItems and removed in OtherOnDestroyItems.
 */
using System;
using UnityEngine;

public class SigilSeismicAmplification2 : Ability
{
    /// <summary>
    /// Only the latest creature card is held. If a second one arrives before the first trigger
    /// resolves, both triggers act on the second card.
    /// </summary>
    private Creature cardInHand;
    public int costModification;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // The card is skipped if it has left hand by resolution. For example, cost 5 with
        // costModification -2 gives 3.
        if (cardInHand.controllingPlayer.cardsInHand.Contains(cardInHand))
        {
            cardInHand.SetModifiedManaCost(Mathf.Max(0, cardInHand.GetUnmodifiedManaCost() + costModification));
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
            && gameEvent.card is Creature
            && ((Sigil)thisCard()).IsInPlay())
        {
            cardInHand = (Creature)gameEvent.card;
            GC().StackTrigger(this);
        }
    }

    private void OnCardReturned(CardReturnedToHandEvent gameEvent)
    {
        if (gameEvent.playerWhoDrew == thisCard().controllingPlayer
            && gameEvent.card is Creature
            && ((Sigil)thisCard()).IsInPlay())
        {
            cardInHand = (Creature)gameEvent.card;
            GC().StackTrigger(this);
        }
    }
}
