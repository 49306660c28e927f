/*
 * Offers three random cards as a reward and adds the one the player confirms to the roguelike run.
 * ShowRewardChoices filters the level 1 and level 2 pools by reward type, draws three cards and
 * renders them. A click on one of the three choice canvases highlights it and reveals the confirm
 * button. ConfirmChoice then stores the card as an equipped skill or a deck card, saves and opens
 * the deck menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RogueLikeRewardCardMenu : BaseGameSystem
{
    public Text selectionPrompt;
    public Card selectedCard;
    public CardCanvas cardChoice0,
        cardChoice1,
        cardChoice2;
    public GameObject confirmButton;

    private void Start()
    {
        // Every listener receives all card clicks, so OnCardClicked filters out those not meant
        // for this menu.
        GC().Bus.Subscribe<PlayerClickedOnCardEvent>(OnCardClicked);
    }

    void OnCardClicked(PlayerClickedOnCardEvent gameEvent)
    {
        if (!gameObject.activeInHierarchy)
            return;
        if (gameEvent.cardCanvas == null)
            return;
        // Only the three choice canvases count as picks; the deck menu's enlarged preview and any
        // other canvas are ignored.
        if (gameEvent.cardCanvas == MS().rogueLikeMenu.rogueLikeDeckMenu.expandedCard)
            return;
        if (gameEvent.cardCanvas != cardChoice0 && gameEvent.cardCanvas != cardChoice1 && gameEvent.cardCanvas != cardChoice2)
            return;

        MakeCardSelection(gameEvent.card);
        MS().rogueLikeMenu.rogueLikeDeckMenu.ShowExpandedCard(gameEvent.card);
    }

    public void ShowRewardChoices(RogueLikeRewardType rewardType)
    {
        // Clears the selection, the confirm button and all highlights so that nothing from the
        // previous reward carries over.
        selectedCard = null;
        gameObject.SetActive(true);
        confirmButton.SetActive(false);
        cardChoice2.sourceHighlightEffect.SetActive(false);
        cardChoice1.sourceHighlightEffect.SetActive(false);
        cardChoice0.sourceHighlightEffect.SetActive(false);

        List<Card> cardsYielded = new List<Card>();
        List<Card> level1Pool = MS().rogueLikeMenu.rogueLikeDeckMenu.GetAllCardsForLevel(1);
        List<Card> level2Pool = MS().rogueLikeMenu.rogueLikeDeckMenu.GetAllCardsForLevel(2);

        // ToArray iterates a snapshot, so the loop can remove cards from the live pool; removing a
        // card that is already gone does nothing.
        if (rewardType == RogueLikeRewardType.Normal)
        {
            //Remove sigils and skills as rewards
            foreach (Card c in level1Pool.ToArray())
            {
                if (c is Skill)
                    level1Pool.Remove(c);
                if (c is Sigil)
                    level1Pool.Remove(c);
            }
            foreach (Card c in level2Pool.ToArray())
            {
                if (c is Skill)
                    level2Pool.Remove(c);
                if (c is Sigil)
                    level2Pool.Remove(c);
            }
        }
        else if (rewardType == RogueLikeRewardType.Skill)
        {
            //Only allow skills as rewards
            foreach (Card c in level1Pool.ToArray())
            {
                if (!(c is Skill))
                    level1Pool.Remove(c);
                // Skill rewards also leave out skills the player has already equipped.
                if (MS().rogueLikeMenu.rogueLikeDeckMenu.skillsEquipped.Contains(c))
                    level1Pool.Remove(c);
            }
            foreach (Card c in level2Pool.ToArray())
            {
                if (!(c is Skill))
                    level2Pool.Remove(c);
                if (MS().rogueLikeMenu.rogueLikeDeckMenu.skillsEquipped.Contains(c))
                    level2Pool.Remove(c);
            }
        }
        else if (rewardType == RogueLikeRewardType.Sigil1 || rewardType == RogueLikeRewardType.Sigil3)
        {
            //Only allow sigils as rewards
            foreach (Card c in level1Pool.ToArray())
            {
                if (!(c is Sigil))
                    level1Pool.Remove(c);
            }
            foreach (Card c in level2Pool.ToArray())
            {
                if (!(c is Sigil))
                    level2Pool.Remove(c);
            }
        }

        //Some % to get a level 2 card based on how many seasons you've completed
        for (int i = 0; i < 3; i++)
        {
            // Random.Range(1, 11) returns 1–10, so the level 2 chance is (1 + seasonsCompleted) in
            // 10: 10% with no seasons, 30% after two, and certain after nine. Drawn cards are
            // removed so the three choices differ.
            if (Random.Range(1, 11) <= 1 + MS().rogueLikeMenu.rogueLikeMap.seasonsCompleted && level2Pool.Count > 0)
            {
                Card chosenCard = level2Pool[Random.Range(0, level2Pool.Count)];
                level2Pool.Remove(chosenCard);
                cardsYielded.Add(chosenCard);
            }
            else if(level1Pool.Count > 0)
            {
                Card chosenCard = level1Pool[Random.Range(0, level1Pool.Count)];
                level1Pool.Remove(chosenCard);
                cardsYielded.Add(chosenCard);
            }
            else if (level2Pool.Count > 0)
            {
                // When level 1 is empty, a level 2 card is used even if the roll failed.
                Card chosenCard = level2Pool[Random.Range(0, level2Pool.Count)];
                level2Pool.Remove(chosenCard);
                cardsYielded.Add(chosenCard);
            }
            else
            {
                // With both pools empty, any cards already drawn are dropped and the player
                // returns to the map with no reward.
                MS().rogueLikeMenu.ShowMap();
                AC().LogEvent("ExhaustedRewardCards");
                return;
            }
        }
        // The loop either adds three cards or returns, so indexes 0–2 exist here.
        cardChoice2.RenderMenuCard(cardsYielded[2]);
        cardChoice1.RenderMenuCard(cardsYielded[1]);
        cardChoice0.RenderMenuCard(cardsYielded[0]);

        // Sigil1 hides the second and third slots, leaving one choice; every other reward type
        // shows all three.
        cardChoice2.transform.parent.gameObject.SetActive(rewardType != RogueLikeRewardType.Sigil1);
        cardChoice1.transform.parent.gameObject.SetActive(rewardType != RogueLikeRewardType.Sigil1);
    }
    void MakeCardSelection(Card card)
    {
        // Only the canvas showing the picked card keeps its highlight.
        cardChoice2.sourceHighlightEffect.SetActive(cardChoice2.cardRepresented == card);
        cardChoice1.sourceHighlightEffect.SetActive(cardChoice1.cardRepresented == card);
        cardChoice0.sourceHighlightEffect.SetActive(cardChoice0.cardRepresented == card);
        selectedCard = card;
        confirmButton.SetActive(true);
    }
    public void ConfirmChoice()
    {
        // selectedCard is set here because the confirm button only appears after
        // MakeCardSelection.
        if(selectedCard is Skill)
        {
            MS().rogueLikeMenu.rogueLikeDeckMenu.skillsEquipped.Add(selectedCard);
        }
        else
        {
            MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck.Add(selectedCard);
        }
        // Saving follows the list change, so the reward is stored before the menu switches.
        MS().rogueLikeMenu.rogueLikeDeckMenu.SaveRogueLikeProgress();
        MS().rogueLikeMenu.rogueLikeDeckMenu.ShowMenu();
        GC().Bus.Publish(new NotificationShownEvent(selectedCard.GetCardName() + " was added to your deck"));
        AC().LogEvent("gauntlet_reward_"+ selectedCard.uniqueID);
    }
}
