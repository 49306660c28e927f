/*
 * Trades gold against curse cards: option 0 pays 90 to 120 gold with a certain curse, option 1
 * pays 40 to 60 with a 60 percent chance of one, option 2 pays 10 to 20 with none.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RogueLikeEventStepUnluckyGold : RogueLikeEventStep
{
    public List<Card> curseCards = new List<Card>();
    public override bool ExecuteOptionCode(int optionInt)
    {
        if (optionInt == 0)
        {
            // Random.Range with ints excludes the upper bound, so 121 gives at most 120.
            int goldReward = Random.Range(90, 121);
            // Gold is added before the reward menu opens because that menu counts up from
            // currentGold minus the reward to currentGold.
            MS().rogueLikeMenu.rogueLikeDeckMenu.AddGold(goldReward);
            LeanTween.delayedCall(0.1f, () => MS().rogueLikeMenu.rogueLikeGoldRewardMenu.ShowMenu(goldReward));
            Card rewardCard= curseCards[Random.Range(0, curseCards.Count)];
            List<Card> rewardCards = new List<Card>();
            rewardCards.Add(rewardCard);
            MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck.AddRange(rewardCards);
            MS().rogueLikeMenu.rogueLikeEventMenu.SaveProgress();
            MS().rogueLikeMenu.rogueLikeEventMenu.ShowRewardCards(rewardCards, "Cards added to your Deck");
            // False while the curse card is on show keeps the event on this step.
            return false;
        }
        if (optionInt == 1)
        {
            int goldReward = Random.Range(40, 61);
            MS().rogueLikeMenu.rogueLikeDeckMenu.AddGold(goldReward);
            LeanTween.delayedCall(0.1f, () => MS().rogueLikeMenu.rogueLikeGoldRewardMenu.ShowMenu(goldReward));
            // Rolls 1 to 100; 60 of those values bring a curse.
            if (Random.Range(1,101) <= 60)
            {
                Card rewardCard = curseCards[Random.Range(0, curseCards.Count)];
                List<Card> rewardCards = new List<Card>();
                rewardCards.Add(rewardCard);
                MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck.AddRange(rewardCards);
                MS().rogueLikeMenu.rogueLikeEventMenu.SaveProgress();
                MS().rogueLikeMenu.rogueLikeEventMenu.ShowRewardCards(rewardCards, "Cards added to your Deck");
                return false;
            }
            // No curse was drawn, so no reward panel is shown and the event advances.
            return true;
        }
        if (optionInt == 2)
        {
            int goldReward = Random.Range(10, 21);
            MS().rogueLikeMenu.rogueLikeDeckMenu.AddGold(goldReward);
            LeanTween.delayedCall(0.1f, () => MS().rogueLikeMenu.rogueLikeGoldRewardMenu.ShowMenu(goldReward));
            return true;
        }
        return true;
    }
}
