/*
 * Runs the roguelike shop. GenerateShopCards stocks it, ShowMenu prices and displays the stock,
 * and clicks select a card to buy. cardsNotYetPurchased and shopCardPrices are parallel lists,
 * with each price at the same index as its card. Every price lookup therefore goes through
 * IndexOf, and every removal must touch both lists. Buying deducts gold and either adds the card
 * to the deck or, for the removal service, opens a deck picker that reopens the shop once a card
 * is removed.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class RogueLikeShopMenu : BaseGameSystem
{
    /// <summary>
    /// This is the stock still for sale; buying the removal service never takes it out of this
    /// list.
    /// </summary>
    public List<Card> cardsNotYetPurchased = new List<Card>();
    /// <summary>
    /// The price at index i belongs to cardsNotYetPurchased[i]; SetPrices refills this list.
    /// </summary>
    public List<int> shopCardPrices = new List<int>();
    public Transform cardHolderPanel;
    public CardCanvas expandedCard;
    public ShopDefinition shop;
    public Card selectedCard;
    public Text shopKeeperSpeechText;
    public Button buyButton;
    public Text goldRemainingText;

    public Card removalServiceCard;
    public int removalServicePrice;

    public int sigilPrice;
    public int level1CardPrice, level2CardPrice;
       
    public Transform saleImage;
    /// <summary>
    /// This is the level 1 or level 2 card whose price SetPrices halved; RenderCards puts the sale
    /// badge on it while it is unsold.
    /// </summary>
    Card discountedCard = null;

    void Awake()
    {
        GC().Bus.Subscribe<PlayerClickedOnCardEvent>(OnCardClicked);
    }

    public void ExitShop()
    {
        MS().rogueLikeMenu.ShowMap();
    }

    public void ShowMenu()
    {
        gameObject.SetActive(true);
        
        HideExpandedCard();
        SetPrices();
        // The slots are filled one frame later, at end of frame, rather than right away;
        // RenderCards sizes the spacing from the panel's rect width.
        StartCoroutine(LateRenderCards());
        shopKeeperSpeechText.transform.parent.gameObject.SetActive(true);
        shopKeeperSpeechText.transform.parent.GetComponent<CanvasGroup>().alpha = 0;
        // The speech bubble fades in over 0.3 s after a 0.7 s delay, then fades out over 0.7 s
        // starting at 3 s.
        LeanTween.alphaCanvas(shopKeeperSpeechText.transform.parent.GetComponent<CanvasGroup>(), 1, 0.3f).setDelay(0.7f);
        LeanTween.alphaCanvas(shopKeeperSpeechText.transform.parent.GetComponent<CanvasGroup>(), 0, 0.7f).setDelay(3f);
    }

    public void GenerateShopCards()
    {
        // Rebuilds the stock from scratch: the removal service first, then one level 1 sigil if
        // one exists, then up to four regular cards, for at most six, the number of slots
        // RenderCards fills.
        cardsNotYetPurchased.Clear();
        shop.cardsOnSale.Clear();
        shop.pricesOfCards.Clear();

        //6 cards with a pity chance to change to level 2
        shop.cardsOnSale.Add(removalServiceCard);
        List<Card> level1Pool = MS().rogueLikeMenu.rogueLikeDeckMenu.GetAllCardsForLevel(1);
        foreach (Card c in level1Pool.ToArray())
        {
            if (!(c is Sigil)) //Only sigil
                level1Pool.Remove(c);
        }
        if (level1Pool.Count > 0)
        {
            Card chosenCard = level1Pool[Random.Range(0, level1Pool.Count)];
            shop.cardsOnSale.Add(chosenCard);
        }


        // A fresh pool feeds the four regular cards; sigils, skills and spells are dropped from
        // both levels.
        level1Pool = MS().rogueLikeMenu.rogueLikeDeckMenu.GetAllCardsForLevel(1);

        List<Card> level2Pool = MS().rogueLikeMenu.rogueLikeDeckMenu.GetAllCardsForLevel(2);
        foreach (Card c in level1Pool.ToArray())
        {
            if (c is Sigil)
                level1Pool.Remove(c);
            if (c is Skill)
                level1Pool.Remove(c);
            if (c is Spell)
                level1Pool.Remove(c);
        }
        foreach (Card c in level2Pool.ToArray())
        {
            if (c is Sigil)
                level2Pool.Remove(c);
            if (c is Skill)
                level2Pool.Remove(c);
            if (c is Spell)
                level2Pool.Remove(c);
        }
        // Caps the level 2 cards: one with no seasons completed, rising to four after three or
        // more.
        int numberOfHighLevelCards = Mathf.Min(4, 1 + MS().rogueLikeMenu.rogueLikeMap.seasonsCompleted);
        for (int i = 0; i < 4; i++)
        {
            //Pity factor
            if (numberOfHighLevelCards > 0 && Random.Range(1, 5) == 1 && level2Pool.Count > 0)
            {
                numberOfHighLevelCards--;
                Card chosenCard = level2Pool[Random.Range(0, level2Pool.Count)];
                level2Pool.Remove(chosenCard);
                shop.cardsOnSale.Add(chosenCard);
            }
            else if (level1Pool.Count > 0)
            {
                Card chosenCard = level1Pool[Random.Range(0, level1Pool.Count)];
                level1Pool.Remove(chosenCard);
                shop.cardsOnSale.Add(chosenCard);
            }
        }
        // The purchasable list is a separate list filled from the stock, so buying removes nothing
        // from shop.cardsOnSale.
        cardsNotYetPurchased.AddRange(shop.cardsOnSale);
    }

    void SetPrices()
    {
        List<Card> level1cards = new List<Card>();
        List<Card> level2cards = new List<Card>();
        // Prices are rolled again on every ShowMenu, so the prices and the discounted card can
        // change each time the shop opens.
        shopCardPrices.Clear();
        foreach(Card c in cardsNotYetPurchased)
        {
            if (c == removalServiceCard)
            {
                shopCardPrices.Add(removalServicePrice);
            }
            else if (c is Sigil)
            {
                shopCardPrices.Add(sigilPrice);
            }
            else if (c.rogueLikeCardLevel == 1)
            {
                // Random.Range(80f, 121f) gives a factor of 0.8 to 1.21; for example,
                // level1CardPrice 50 with a roll of 110 gives 55.
                shopCardPrices.Add(Mathf.RoundToInt(level1CardPrice * Random.Range(80f, 121f) / 100f));
                level1cards.Add(c);
            }
            else if (c.rogueLikeCardLevel == 2)
            {
                shopCardPrices.Add(Mathf.RoundToInt(level2CardPrice * Random.Range(80f, 121f) / 100f));
                level2cards.Add(c);
            }
        }
        // One card is half price: a random level 1 card, or a level 2 card when there are no level
        // 1 cards. For example, 60 becomes 30.
        if(level1cards.Count > 0)
        {
            int discountIndex = Random.Range(0, level1cards.Count);
            discountedCard = level1cards[discountIndex];
            shopCardPrices[cardsNotYetPurchased.IndexOf(discountedCard)] = Mathf.RoundToInt(shopCardPrices[cardsNotYetPurchased.IndexOf(discountedCard)] / 2f);
        }
        else if(level2cards.Count > 0)
        {
            int discountIndex = Random.Range(0, level2cards.Count);
            discountedCard = level2cards[discountIndex];
            shopCardPrices[cardsNotYetPurchased.IndexOf(discountedCard)] = Mathf.RoundToInt(shopCardPrices[cardsNotYetPurchased.IndexOf(discountedCard)] / 2f);
        }
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }

    void OnCardClicked(PlayerClickedOnCardEvent gameEvent)
    {
        if (!gameObject.activeInHierarchy)
            return;

        // Clicking the enlarged card again closes it; any other click selects the clicked card.
        if (expandedCard.gameObject.activeInHierarchy && expandedCard.cardRepresented == gameEvent.card && gameEvent.cardCanvas == expandedCard)
        {
            HideExpandedCard();
        }
        else
        {
            selectedCard = gameEvent.card;
            foreach(CardCanvas c in cardHolderPanel.GetComponentsInChildren<CardCanvas>())
            {
                // Only the slot showing the selected card keeps its highlight.
                c.sourceHighlightEffect.SetActive(c.cardRepresented == selectedCard);
            }
            RenderButtons();
            ShowExpandedCard(gameEvent.card);
        }
    }

    public void ShowExpandedCard(Card card)
    {
        expandedCard.RenderMenuCard(card);
        expandedCard.gameObject.SetActive(true);
        expandedCard.transform.localScale = Vector3.zero;
        // A scale tween that is already running on the card is not started a second time.
        if (!LeanTween.isTweening(expandedCard.gameObject))
        {
            LeanTween.scale(expandedCard.gameObject, Vector3.one * 4, 0.15f).setEaseOutSine();
        }
        // The card must be in cardsNotYetPurchased, since its price is found by its index there.
        expandedCard.transform.Find("GoldImage/Text").GetComponent<Text>().text = shopCardPrices[cardsNotYetPurchased.IndexOf(card)].ToString();
    }
    public void HideExpandedCard()
    {
        // Any running scale tween is cancelled first so it cannot keep animating the hidden card.
        LeanTween.cancel(expandedCard.gameObject);
        expandedCard.gameObject.SetActive(false);
    }

    IEnumerator LateRenderCards()
    {
        yield return null;
        yield return new WaitForEndOfFrame();
        RenderCards();
    }

    void RenderCards()
    {
        // Clearing the selection makes RenderButtons disable the buy button.
        selectedCard = null;
        goldRemainingText.text = MS().rogueLikeMenu.rogueLikeDeckMenu.currentGold.ToString();
        RenderButtons();
        for (int i = 0; i < 6; i++)
        {
            if (cardsNotYetPurchased.Count > i)
            {
                Card shownCard = cardsNotYetPurchased[i];
                Transform shopSlot = cardHolderPanel.GetChild(i);
                // Filled slots show children 0 and 1 and hide child 2, and empty slots do the
                // reverse; only the first six stock entries are ever shown.
                shopSlot.GetChild(0).gameObject.SetActive(true);
                shopSlot.GetChild(1).gameObject.SetActive(true);
                shopSlot.GetChild(2).gameObject.SetActive(false);
                shopSlot.GetComponentInChildren<CardCanvas>().RenderMenuCard(shownCard);
                shopSlot.Find("Image/Text").GetComponent<Text>().text = shopCardPrices[cardsNotYetPurchased.IndexOf(shownCard)].ToString();
            }
            else
            {
                Transform shopSlot = cardHolderPanel.GetChild(i);
                shopSlot.GetChild(0).gameObject.SetActive(false);
                shopSlot.GetChild(1).gameObject.SetActive(false);
                shopSlot.GetChild(2).gameObject.SetActive(true);
            }
        }
        // Horizontal spacing grows with panel width: 90 at width 480, and 210 at width 980 (90 +
        // 0.24 × 500); vertical spacing is kept.
        cardHolderPanel.GetComponent<GridLayoutGroup>().spacing = new Vector2(90f + .24f*(cardHolderPanel.GetComponent<RectTransform>().rect.width - 480), cardHolderPanel.GetComponent<GridLayoutGroup>().spacing.y);
        if (cardsNotYetPurchased.Contains(discountedCard))
        {
            saleImage.gameObject.SetActive(true);
            // The sale badge moves into the discounted card's slot, 117 units down, and is hidden
            // once that card is bought.
            saleImage.parent = cardHolderPanel.GetChild(cardsNotYetPurchased.IndexOf(discountedCard));
            saleImage.GetComponent<RectTransform>().anchoredPosition = Vector3.down * 117;
        }
        else
        {
            saleImage.gameObject.SetActive(false);
        }
    }

    void RenderButtons()
    {
        // Buying is allowed only with a selection whose price is at most the current gold; a price
        // of 30 with 30 gold passes.
        buyButton.interactable = selectedCard != null && shopCardPrices[cardsNotYetPurchased.IndexOf(selectedCard)] <= MS().rogueLikeMenu.rogueLikeDeckMenu.currentGold;
    }

    public void BuySelectedCard()
    {
        // Gold is deducted for both kinds of purchase; for the removal service it happens before
        // any card is picked.
        MS().rogueLikeMenu.rogueLikeDeckMenu.currentGold -= shopCardPrices[cardsNotYetPurchased.IndexOf(selectedCard)];
        if (selectedCard != removalServiceCard)
        {
            MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck.Add(selectedCard);
            // Removing the same index from both lists keeps prices aligned with cards.
            int idx = cardsNotYetPurchased.IndexOf(selectedCard);
            cardsNotYetPurchased.Remove(selectedCard);
            shopCardPrices.RemoveAt(idx);
            MS().rogueLikeMenu.rogueLikeDeckMenu.SaveRogueLikeProgress();
            // RenderCards below clears selectedCard, so the card is kept here for the analytics
            // log.
            Card card = selectedCard;
            string notification = selectedCard.GetCardName() + " has been placed in your deck.";
            
            GC().Bus.Publish(new NotificationShownEvent(notification));
            RenderCards();
            HideExpandedCard();
            AC().LogEvent("gauntlet_shop_buy_" + card.uniqueID);
        }
        else
        {
            // The shop hides while the picker is open; the callback removes the first matching
            // deck card, saves and reopens the shop.
            HideMenu();
            MS().rogueLikeMenu.rogueLikeCardPickerMenu.ShowCardsInDeckToPick("Select a card to be removed", delegate (Card cardToRemove)
            {
                MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck.RemoveAt(MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck.IndexOf(cardToRemove));
                MS().rogueLikeMenu.rogueLikeDeckMenu.SaveRogueLikeProgress();
                string notification = cardToRemove.GetCardName() + " has been removed from your deck.";
                GC().Bus.Publish(new NotificationShownEvent(notification));
                // The shop is reactivated directly rather than through ShowMenu, so prices and the
                // discount are not rolled again.
                gameObject.SetActive(true);
                RenderCards();
                AC().LogEvent("gauntlet_shop_remove_" + cardToRemove.uniqueID);
            });
        }

        // Clears highlights and selection, which turns the buy button off until the next pick.
        foreach (CardCanvas c in cardHolderPanel.GetComponentsInChildren<CardCanvas>())
        {
            c.sourceHighlightEffect.SetActive(false);
        }

        selectedCard = null;
        RenderButtons();
    }
}
