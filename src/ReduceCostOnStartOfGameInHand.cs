/*
 * Listens for the hands-drawn event on the bus. If this card is in its controller's hand at that
 * point, it stacks this ability, which sets the card's cost to its unmodified cost minus
 * costReduction, floored at zero; for example, 4 minus 2 gives 2.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class ReduceCostOnStartOfGameInHand : Ability
{
    public int costReduction;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        thisCard().SetModifiedManaCost(Mathf.Max(0, thisCard().GetUnmodifiedManaCost() - costReduction));
    }

    protected override void OtherStartItems()
    {
        base.OtherStartItems();
        // This subscription is paired with the unsubscription in OtherOnDestroyItems.
        GC().Bus.Subscribe<HandsDrawnEvent>(OnHandsDrawn);
    }

    protected override void OtherOnDestroyItems()
    {
        base.OtherOnDestroyItems();
        GC().Bus.Unsubscribe<HandsDrawnEvent>(OnHandsDrawn);
    }

    private void OnHandsDrawn(HandsDrawnEvent gameEvent)
    {
        if(thisCard().controllingPlayer.cardsInHand.Contains(thisCard()))
        {
            GC().StackTrigger(this);
        }
    }
}
