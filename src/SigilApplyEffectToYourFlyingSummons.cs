/*
 * Keeps effectToAdd on the controller's creatures that have a Flying effect while this sigil is
 * among the controller's sigils in play. Once the sigil is in the discard pile, it strips every
 * effect the sigil originated. Summons by the controller, any applied or removed card effect, the
 * sigil's discard and its inscription all stack the same trigger. AbilityFunction then rescans the
 * whole board instead of handling the single event. The per-creature count check means a repeated
 * trigger never adds a second copy from this sigil.
 */
using System;

public class SigilApplyEffectToYourFlyingSummons : Ability
{
    public CardEffect effectToAdd;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        foreach (Creature creature in thisCard().controllingPlayer.cardsInPlay)
        {
            if (thisCard().controllingPlayer.sigilsInPlay.Contains(thisCard()))
            {
                // This counts effects whose originatingCard is this sigil. A creature that already
                // has one, or has no Flying effect, is left unchanged.
                int effectsFromThisCard = 0;
                foreach (CardEffect cardEffect in creature.currentEffects)
                {
                    if (cardEffect.originatingCard == thisCard()) effectsFromThisCard++;
                }
                if (effectsFromThisCard == 0 && creature.GetEffectsOfType<Flying>().Count > 0) creature.ApplyCardEffect(effectToAdd, this);
            }
            if (thisCard().controllingPlayer.cardsInDiscardPile.Contains(thisCard()))
            {
                // Iterating a ToArray snapshot means removals during the loop do not alter the
                // collection being enumerated.
                foreach (CardEffect cardEffect in creature.currentEffects.ToArray())
                {
                    if (cardEffect.originatingCard == thisCard()) creature.RemoveCardEffect(cardEffect, null);
                }
            }
        }
    }

    protected override void OtherStartItems()
    {
        base.OtherStartItems();
        GC().Bus.Subscribe<CreatureSummonedEvent>(new Action<CreatureSummonedEvent>(OnSummoning));
        GC().Bus.Subscribe<CardDiscardedEvent>(new Action<CardDiscardedEvent>(OnDiscard));
        GC().Bus.Subscribe<SigilInscribedEvent>(new Action<SigilInscribedEvent>(OnInscribed));
        GC().Bus.Subscribe<AbilityAppliedCardEffectEvent>(new Action<AbilityAppliedCardEffectEvent>(OnAbilityApplied));
        GC().Bus.Subscribe<CardEffectRemovedEvent>(new Action<CardEffectRemovedEvent>(OnAbilityRemoved));
    }

    protected override void OtherOnDestroyItems()
    {
        base.OtherOnDestroyItems();
        GC().Bus.Unsubscribe<CreatureSummonedEvent>(new Action<CreatureSummonedEvent>(OnSummoning));
        GC().Bus.Unsubscribe<CardDiscardedEvent>(new Action<CardDiscardedEvent>(OnDiscard));
        GC().Bus.Unsubscribe<SigilInscribedEvent>(new Action<SigilInscribedEvent>(OnInscribed));
        GC().Bus.Unsubscribe<AbilityAppliedCardEffectEvent>(new Action<AbilityAppliedCardEffectEvent>(OnAbilityApplied));
        GC().Bus.Unsubscribe<CardEffectRemovedEvent>(new Action<CardEffectRemovedEvent>(OnAbilityRemoved));
    }


    private void OnSummoning(CreatureSummonedEvent gameEvent)
    {
        if (thisCard().controllingPlayer.sigilsInPlay.Contains(thisCard()) && 
            gameEvent.creature.controllingPlayer == thisCard().controllingPlayer)
        {
            GC().StackTrigger(this);
            return;
        }
    }

    private void OnAbilityRemoved(CardEffectRemovedEvent gameEvent)
    {
        // Any removed effect prompts a rescan, for example a creature losing Flying. The board
        // scan then decides what changes.
        if (thisCard().controllingPlayer.sigilsInPlay.Contains(thisCard()))
        {
            GC().StackTrigger(this);
        }
    }

    private void OnAbilityApplied(AbilityAppliedCardEffectEvent gameEvent)
    {
        if (thisCard().controllingPlayer.sigilsInPlay.Contains(thisCard()))
        {
            GC().StackTrigger(this);
        }
    }

    private void OnDiscard(CardDiscardedEvent gameEvent)
    {
        // The discard case stacks the trigger without an in-play check, since the sigil has
        // already left play. Resolution then takes the removal branch.
        if (gameEvent.card == thisCard())
        {
            GC().StackTrigger(this);
            return;
        }
    }

    /// <summary>
    /// Inscription stacks a rescan, so creatures that are already in play get the effect.
    /// </summary>
    private void OnInscribed(SigilInscribedEvent gameEvent)
    {
        if (gameEvent.card == thisCard())
        {
            GC().StackTrigger(this);
            return;
        }
    }

    /// <summary>
    /// Returns null when a sigil from the same original template is already in play. Otherwise the
    /// base choice is used.
    /// </summary>
    public override Character AIFindTarget()
    {
        foreach (Card card in thisCard().controllingPlayer.sigilsInPlay)
        {
            if (((Sigil)card).originalTemplate == thisCard().originalTemplate)
            {
                return null;
            }
        }
        return base.AIFindTarget();
    }
}
