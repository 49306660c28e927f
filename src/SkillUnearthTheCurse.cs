/*
 * Brings back a creature of one template from the controller's discard pile. If none is found, it
 * puts a new card from another template into hand. The AI helper runs the same search to decide
 * whether to aim at its own hero.
 */
using System;
using UnityEngine;

public class SkillUnearthTheCurse : Ability
{
    public Creature creatureToReSummonTemplate;
    public Card cardToPutInHandTemplate;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        foreach (Card discardedCard in this.thisCard().controllingPlayer.cardsInDiscardPile)
        {
            if (discardedCard is Creature && discardedCard.originalTemplate == this.creatureToReSummonTemplate)
            {
                // The list is changed only just before the return, so the loop never advances
                // after the removal.
                this.thisCard().controllingPlayer.cardsInDiscardPile.RemoveAt(this.thisCard().controllingPlayer.cardsInDiscardPile.IndexOf(discardedCard));
                this.thisCard().controllingPlayer.SummonCreature((Creature)discardedCard);
                return;
            }
        }
        // Reached only when no discarded creature matched the template.
        Card card = this.thisCard().controllingPlayer.CreateCardFromTemplate(this.cardToPutInHandTemplate);
        this.thisCard().controllingPlayer.ReturnCardToHand(card);
    }

    public override Character AIFindTarget()
    {
        foreach (Card discardedCard in this.thisCard().controllingPlayer.cardsInDiscardPile)
        {
            if (discardedCard is Creature && discardedCard.originalTemplate == this.creatureToReSummonTemplate)
            {
                return this.thisCard().controllingPlayer.GetHero();
            }
        }
        // With no matching creature the AI gets no target.
        return null;
    }
}
