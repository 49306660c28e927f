/*
 * A rest step with three choices: heal, raise the hero's life totals, or gain a random level-1
 * Sigil together with a random curse card. The first two advance the event at once; the third
 * shows the two new cards and returns false.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RogueLikeEventStepResting : RogueLikeEventStep
{
    public List<Card> curseCards = new List<Card>();
    public override bool ExecuteOptionCode(int optionInt)
    {
        if (optionInt == 0)
        {
            // Heals a quarter of max life, rounded down and capped at max: max 30 and life 10 give
            // 10 + 7.5 = 17; max 40 and life 35 give 45, capped to 40.
            int newLife = Mathf.Min(MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.maxLife, Mathf.FloorToInt(MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.GetCurrentLife() +
                        MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.maxLife * 0.25f));
            MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.SetCurrentLife(newLife);
            GC().Bus.Publish(new NotificationShownEvent("You were healed to " + MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.GetCurrentLife() + " life!"));
            return true;
        }
        if (optionInt == 1)
        {
            // Initial, current and max life each rise by 4.
            MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.initialLife += 4;
            MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.SetCurrentLife(MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.GetCurrentLife() + 4);
            MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.maxLife += 4;
            GC().Bus.Publish(new NotificationShownEvent("Your increased to " + MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.GetCurrentLife() + " life!"));
            return true;
        }
        if (optionInt == 2)
        {
            List<Card> allPotential = MS().rogueLikeMenu.rogueLikeDeckMenu.GetAllCardsForLevel(1);
            // Only Sigils are kept from the level-1 pool; one of them and one curse are added
            // together and saved before the panel shows them.
            foreach (Card c in allPotential.ToArray())
            {
                if (!(c is Sigil))
                {
                    allPotential.Remove(c);
                }
            }
            Card rewardCard = allPotential[Random.Range(0, allPotential.Count)];
            Card curseCard = curseCards[Random.Range(0, curseCards.Count)];
            List<Card> rewardCards = new List<Card>();
            rewardCards.Add(rewardCard);
            rewardCards.Add(curseCard);
            MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck.AddRange(rewardCards);
            MS().rogueLikeMenu.rogueLikeEventMenu.SaveProgress();
            MS().rogueLikeMenu.rogueLikeEventMenu.ShowRewardCards(rewardCards, "Cards added to your Deck");
            return false;
        }
        return true;
    }
}
