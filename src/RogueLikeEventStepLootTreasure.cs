using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RogueLikeEventStepLootTreasure : RogueLikeEventStep
{
    public override bool ExecuteOptionCode(int optionInt)
    {
        if (optionInt == 0)
        {
            // Pool is level-2 cards that are neither Skill nor Sigil, plus level-1 Sigils. Looping
            // over a ToArray copy allows removing from the list itself.
            List<Card> allPotential = MS().rogueLikeMenu.rogueLikeDeckMenu.GetAllCardsForLevel(2);
            foreach (Card c in allPotential.ToArray())
            {
                if (c is Skill || c is Sigil)
                {
                    allPotential.Remove(c);
                }
            }
            List<Card> allPotential2 = MS().rogueLikeMenu.rogueLikeDeckMenu.GetAllCardsForLevel(1);
            foreach (Card c in allPotential2.ToArray())
            {
                if (!(c is Sigil))
                {
                    allPotential2.Remove(c);
                }
            }
            allPotential2.AddRange(allPotential);
            Card rewardCard = allPotential2[Random.Range(0,allPotential2.Count)];
            List<Card> rewardCards = new List<Card>();
            rewardCards.Add(rewardCard);
            MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck.AddRange(rewardCards);
            MS().rogueLikeMenu.rogueLikeEventMenu.SaveProgress();
            MS().rogueLikeMenu.rogueLikeEventMenu.ShowRewardCards(rewardCards, "Added to your Deck");
            // false keeps the reward panel on screen instead of advancing.
            return false;
        }

        return true;
    }
}
