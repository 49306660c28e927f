/*
 * Three bargains for a random level-1 Sigil: take a curse card with it, lose a quarter of current
 * life, or lose a random card from the deck. Each path adds the Sigil to the deck, saves, shows
 * the new cards and returns false, so the event stays on this step; any other option advances it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RogueLikeEventStepWitchesSpell : RogueLikeEventStep
{
    public List<Card> curseCards = new List<Card>();
    public override bool ExecuteOptionCode(int optionInt)
    {
        if (optionInt == 0)
        {
            List<Card> allPotential = MS().rogueLikeMenu.rogueLikeDeckMenu.GetAllCardsForLevel(1);
            // A copy is iterated so non-Sigils can be removed from the live list.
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
            // Progress is saved before the reward panel opens.
            MS().rogueLikeMenu.rogueLikeEventMenu.ShowRewardCards(rewardCards, "Cards added to your Deck");
            return false;
        }
        if (optionInt == 1)
        {
            List<Card> allPotential = MS().rogueLikeMenu.rogueLikeDeckMenu.GetAllCardsForLevel(1);
            foreach (Card c in allPotential.ToArray())
            {
                if (!(c is Sigil))
                {
                    allPotential.Remove(c);
                }
            }
            Card rewardCard = allPotential[Random.Range(0, allPotential.Count)];
            List<Card> rewardCards = new List<Card>();
            rewardCards.Add(rewardCard);
            MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck.AddRange(rewardCards);
            // Keeps 75 percent of current life rounded down, never below 1: 10 life gives 7, and 1
            // life gives 0, raised to 1.
            int newLife = Mathf.Max(1, Mathf.FloorToInt(MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.GetCurrentLife() * 0.75f));
            MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.SetCurrentLife(newLife);
            // Saved after the life loss so both the card and its cost are stored together.
            MS().rogueLikeMenu.rogueLikeEventMenu.SaveProgress();
            MS().rogueLikeMenu.rogueLikeEventMenu.ShowRewardCards(rewardCards, "Added to your Deck");
            // The notification reads the life back from the hero after it is set.
            GC().Bus.Publish(new NotificationShownEvent("You were reduced to " + MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.GetCurrentLife() + " life!"));
            return false;
        }
        if (optionInt == 2)
        {
            // The card to remove is picked before the Sigil is added, so the new Sigil can never
            // be the one removed.
            int removeCardIndex = Random.Range(0, MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck.Count);
            // Its reference is kept so its name can still be shown after it leaves the deck.
            Card removeCard = MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck[removeCardIndex];
            MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck.RemoveAt(removeCardIndex);
            List<Card> allPotential = MS().rogueLikeMenu.rogueLikeDeckMenu.GetAllCardsForLevel(1);
            foreach (Card c in allPotential.ToArray())
            {
                if (!(c is Sigil))
                {
                    allPotential.Remove(c);
                }
            }
            Card rewardCard = allPotential[Random.Range(0, allPotential.Count)];
            List<Card> rewardCards = new List<Card>();
            rewardCards.Add(rewardCard);
            MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck.AddRange(rewardCards);
            MS().rogueLikeMenu.rogueLikeEventMenu.SaveProgress();
            MS().rogueLikeMenu.rogueLikeEventMenu.ShowRewardCards(rewardCards, "Added to your Deck");
            GC().Bus.Publish(new NotificationShownEvent(removeCard.GetCardName() + " was removed from your deck!"));
            return false;
        }
        return true;
    }
}
