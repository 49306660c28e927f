/*
 * While this card is its controller's current weapon, the start of the controller's turn checks
 * the top of the deck. If it is a creature costing at most maxCastingCost, a trigger draws it,
 * sets its cost to zero and casts it.
 */
using System;
using UnityEngine;

public class SummonManaCostTopDeckWhenEquipped : Ability
{
    public int maxCastingCost;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // The top-card checks repeat at resolution, as the deck may change after the trigger is
        // stacked.
        if (this.thisCard().controllingPlayer.cardsInDeck.Count > 0 && this.thisCard().controllingPlayer.cardsInDeck[0] is Creature && 
            this.thisCard().controllingPlayer.cardsInDeck[0].GetModifiedManaCost() <= this.maxCastingCost)
        {
            Creature creature = (Creature)this.thisCard().controllingPlayer.cardsInDeck[0];
            this.thisCard().controllingPlayer.DrawACard();
            creature.SetModifiedManaCost(0);
            this.thisCard().controllingPlayer.CastCard(creature, null, true);
        }
    }

    public override void OnTurnStarted(TurnStartedEvent gameEvent)
    {
        if (this.thisCard().controllingPlayer == base.GC().GetCurrentPlayer() && this.thisCard() == this.thisCard().controllingPlayer.currentWeapon && this.thisCard().controllingPlayer.cardsInDeck.Count > 0 &&
            this.thisCard().controllingPlayer.cardsInDeck[0] is Creature && this.thisCard().controllingPlayer.cardsInDeck[0].GetModifiedManaCost() <= this.maxCastingCost)
        {
            base.GC().StackTrigger(this);
        }
    }
}
