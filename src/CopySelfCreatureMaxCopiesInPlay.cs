/*
 * At the start of its controller's turn, while this card is a creature in play, it triggers only
 * if the controller has at most maxSummonsToTrigger cards from its own template in play, itself
 * included. It then summons non-collectible copies of itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class CopySelfCreatureMaxCopiesInPlay : Ability
{
    public int maxSummonsToTrigger;
    public int copiesToSummon;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // The number of copies is capped by free space out of seven cards in play. With
        // copiesToSummon 2 and 6 cards in play, min(2, 1) gives 1. With 8 in play, max(0, -1)
        // gives 0, so nothing is summoned.
        int toSummon = Mathf.Min(copiesToSummon, Mathf.Max(0, 7 - thisCard().controllingPlayer.cardsInPlay.Count));
        for (int i =0; i < toSummon; i++)
        {
            Card newCard = thisCard().controllingPlayer.CreateCardFromTemplate(thisCard().originalTemplate);
            newCard.collectible = false;
            thisCard().controllingPlayer.SummonCreature((Creature)newCard, false);
        }
    }

    public override List<Card> CalculateTargets(Character target = null)
    {
        List<Card> toReturn = new List<Card>();

        int count = 0;
        foreach (Card card in thisCard().controllingPlayer.cardsInPlay)
        {
            if (card.originalTemplate == thisCard().originalTemplate)
                count++;
        }

        // When the count passes, the controller's hero is the single target. Otherwise the list is
        // empty.
        if (count <= maxSummonsToTrigger)
            toReturn.Add(thisCard().controllingPlayer.GetHero());

        return toReturn;
    }

    public override void OnTurnStarted(TurnStartedEvent gameEvent)
    {
        if (thisCard().controllingPlayer == gameEvent.currentPlayer && thisCard() is Creature && ((Creature)thisCard()).IsInPlay())
            GC().StackTrigger(this);
    }
}
