/*
 * At turn end, while this sigil is in play and the opponent holds cards, one random card in the
 * opponent's hand has its cost set to its unmodified cost plus costToAdd.
 */
using System;

public class SigilBloatedTombstone1 : Ability
{
    public int costToAdd;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // The hand is checked again at resolution, since it may have emptied after the trigger
        // stacked.
        if (thisCard().controllingPlayer.GetOpponent().cardsInHand.Count > 0)
        {
            Card card = thisCard().controllingPlayer.GetOpponent().cardsInHand[UnityEngine.Random.Range(0, thisCard().controllingPlayer.GetOpponent().cardsInHand.Count)];
            card.SetModifiedManaCost(card.GetUnmodifiedManaCost() + costToAdd);
        }
    }

    public override void OnTurnEnded(TurnEndedEvent gameEvent)
    {
        if (((Sigil)thisCard()).IsInPlay() && thisCard().controllingPlayer.GetOpponent().cardsInHand.Count > 0)
        {
            base.OnTurnEnded(gameEvent);
        }
    }
}
