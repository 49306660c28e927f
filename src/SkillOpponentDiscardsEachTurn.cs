/*
 * On its controller's turn starts, stacks a trigger making the opponent discard a random hand
 * card, up to cardsToDiscard times.
 */
using UnityEngine;

public class SkillOpponentDiscardsEachTurn : Ability
{
    public int cardsToDiscard;
    /// <summary>
    /// Incremented even when the opponent's hand was empty and nothing was discarded.
    /// </summary>
    int cardsDiscarded;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (thisCard().controllingPlayer.GetOpponent().cardsInHand.Count > 0)
        {
            // Integer Random.Range excludes its maximum, giving indices 0 to Count-1.
            Card cardToDiscard = thisCard().controllingPlayer.GetOpponent().cardsInHand[Random.Range(0, thisCard().controllingPlayer.GetOpponent().cardsInHand.Count)];
            thisCard().controllingPlayer.GetOpponent().DiscardCard(cardToDiscard);
        }
        cardsDiscarded++;
    }

    public override void OnTurnStarted(TurnStartedEvent gameEvent)
    {
        if (thisCard().controllingPlayer == gameEvent.currentPlayer && cardsToDiscard > cardsDiscarded)
        { 
            GC().StackTrigger(this);
        }
    }
}
