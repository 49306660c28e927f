using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Option 0 swaps a random upgradable deck card for one of its upgrades and costs 15% of max life.
/// Any other option just advances.
/// </summary>
public class RogueLikeEventStepDevilDeal : RogueLikeEventStep
{
    public override bool ExecuteOptionCode(int optionInt)
    {
        if (optionInt == 0)
        {
            //pick a random card that has an upgrade
            Card cardToUpgrade = null;
            // Draws random deck cards, up to 10000 tries, until one has at least one upgrade.
            for (int attempt = 0; attempt < 10000; attempt++)
            {
                cardToUpgrade = MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck[Random.Range(0, MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck.Count)];
                if (cardToUpgrade.upgradeCards.Count > 0)
                {
                    break;
                }
            }
            // With no upgradable card in the deck there is no deal, and the event just advances.
            if (cardToUpgrade.upgradeCards.Count == 0)
            {
                return true;
            }
            Card upgradedCard = cardToUpgrade.upgradeCards[Random.Range(0, cardToUpgrade.upgradeCards.Count)];
            List<Card> rewardCards = new List<Card>();
            rewardCards.Add(upgradedCard);
            // The upgrade is appended, then the original is removed at its first index, so other
            // copies of it stay in the deck.
            MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck.AddRange(rewardCards);
            MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck.RemoveAt
                (MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck.IndexOf(cardToUpgrade));
            MS().rogueLikeMenu.rogueLikeEventMenu.ShowRewardCards(rewardCards, "Upgraded Card in your Deck");
            // Life drops by 15% of max, floored, never below 1. Example: life 30, max 40 gives 30
            // - 6 = 24; life 5, max 40 gives -1, raised to 1.
            int newLife = Mathf.Max(1, Mathf.FloorToInt(MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.GetCurrentLife() -
                        MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.maxLife * 0.15f));
            MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.SetCurrentLife(newLife);
            // Saved once the life is paid, so the upgrade is never kept without its price.
            MS().rogueLikeMenu.rogueLikeEventMenu.SaveProgress();
            GC().Bus.Publish(new NotificationShownEvent("You were reduced to " + MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.GetCurrentLife() + " life!"));
            return false;
        }
        return true;
    }
}
