/*
 * Option 0 adds one random card to the deck, saves, and shows it; any other option just advances
 * the event.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RogueLikeEventStepLootTreasure : RogueLikeEventStep
{
    public override bool ExecuteOptionCode(int optionInt)
    {
        if (optionInt == 0)
        {
            List<Card> allPotential = MS().rogueLikeMenu.rogueLikeDeckMenu.GetAllCardsForLevel(2);
            // Iterating over a copy lets cards be removed from the list during the loop.
            foreach (Card c in allPotential.ToArray())
            {
                if (c is Skill || c is Sigil)
                {
                    allPotential.Remove(c);
                }
            }
            List<Card> rewardPool = MS().rogueLikeMenu.rogueLikeDeckMenu.GetAllCardsForLevel(1);
            foreach (Card c in rewardPool.ToArray())
            {
                if (!(c is Sigil))
                {
                    rewardPool.Remove(c);
                }
            }
            // The resulting pool is level-2 cards that are neither Skills nor Sigils, plus level-1
            // Sigils, each equally likely.
            rewardPool.AddRange(allPotential);
            Card rewardCard = rewardPool[Random.Range(0,rewardPool.Count)];
            List<Card> rewardCards = new List<Card>();
            rewardCards.Add(rewardCard);
            MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck.AddRange(rewardCards);
            MS().rogueLikeMenu.rogueLikeEventMenu.SaveProgress();
            MS().rogueLikeMenu.rogueLikeEventMenu.ShowRewardCards(rewardCards, "Added to your Deck");
            // False keeps the event on this step while the reward panel is up.
            return false;
        }

        return true;
    }
}
