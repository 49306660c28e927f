/*
 * Shows a pick-one menu over the distinct cards in the rogue-like deck and hands the chosen card
 * to a callback supplied by the caller. ShowCardsInDeckToPick stores the callback and title, then
 * rebuilds the panel with one slot per distinct card, sorted by name and labelled with its copy
 * count. Card clicks arrive as bus events: a click selects and highlights a card and opens an
 * enlarged view, and a click on that enlarged view closes it again. The confirm button shows only
 * while a card is selected, and ConfirmSelection hides the menu before invoking the callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class RogueLikeCardPickerMenu : BaseGameSystem
{
    /// <summary>
    /// Set by each ShowCardsInDeckToPick call; ConfirmSelection invokes it directly, so the menu
    /// has to be opened through ShowCardsInDeckToPick first.
    /// </summary>
    private Action<Card> actionToCallAfter;
    public Text titleText;
    public Card selectedCard;
    public CardCanvas expandedCard;
    public GameObject confirmButton;
    public Transform inventoryPanel;
    public GameObject cardHolderSlotPrefab;

    private void Awake()
    {
        GC().Bus.Subscribe<PlayerClickedOnCardEvent>(OnCardClicked);
    }

    private void Update()
    {
        if (gameObject.activeInHierarchy)
        {
            // Each frame while the menu is active, the first two children of every slot are shown
            // only while the slot's rect is visible from the menu camera.
            foreach (RectTransform child in inventoryPanel)
            {
                var isVisible = child.GetComponent<RectTransform>().IsVisibleFrom(MS().menuCamera);
                child.GetChild(0).gameObject.SetActive(isVisible);
                child.GetChild(1).gameObject.SetActive(isVisible);
            }
        }
    }

    public void ShowCardsInDeckToPick(string titleText, Action<Card> actionToCallAfter)
    {
        gameObject.SetActive(true);
        HideExpandedCard();
        // Clearing the selection keeps the confirm button hidden, because DrawCardLists ends with
        // RenderButtons.
        selectedCard = null;
        this.actionToCallAfter = actionToCallAfter;
        this.titleText.text = titleText;
        DrawCardLists();
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }

    private void OnCardClicked(PlayerClickedOnCardEvent gameEvent)
    {
        if (gameObject.activeInHierarchy)
        {
            //Player clicked a second time to close expanded view
            if (expandedCard.gameObject.activeInHierarchy && expandedCard.cardRepresented == gameEvent.card && gameEvent.cardCanvas == expandedCard)
            {
                HideExpandedCard();
                return;
            }
            //Rendering selected highlights
            selectedCard = gameEvent.card;
            // The panel holds each distinct card once, so at most one highlight stays on.
            foreach (var cardCanvas in inventoryPanel.GetComponentsInChildren<CardCanvas>())
            {
                cardCanvas.sourceHighlightEffect.SetActive(cardCanvas.cardRepresented == selectedCard);
                RenderButtons();
            }
            ShowExpandedCard(gameEvent.card);
        }
    }

    public void ShowExpandedCard(Card card)
    {
        expandedCard.RenderMenuCard(card);
        expandedCard.gameObject.SetActive(true);
        // The view starts at zero scale and tweens to four times size over 0.15 seconds; a tween
        // that is already running is left to continue rather than restarted.
        expandedCard.transform.localScale = Vector3.zero;
        if (LeanTween.isTweening(expandedCard.gameObject) == false)
            LeanTween.scale(expandedCard.gameObject, Vector3.one * 4f, 0.15f).setEaseOutSine();
    }

    private void RenderButtons()
    {
        confirmButton.SetActive(selectedCard != null);
    }

    public void HideExpandedCard()
    {
        LeanTween.cancel(expandedCard.gameObject);
        expandedCard.gameObject.SetActive(false);
    }

    private void DrawCardLists()
    {
        //Destroying old cards
        foreach (RectTransform cardSlot in inventoryPanel)
        {
            // Unity defers Destroy until the end of the frame, so the old slots can be removed
            // while the loop is still enumerating the panel.
            Destroy(cardSlot.gameObject);
        }

        //Generating Lists
        List<Card> cardsWithoutCopies = new List<Card>();
        var allPlayerCards = new List<Card>();
        allPlayerCards.AddRange(MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck);
        // For example, a deck of A, A, B gives A, B here, while allPlayerCards keeps all three
        // entries for the copy count below.
        foreach (var card in allPlayerCards)
        {
            if (cardsWithoutCopies.Contains(card) == false)
            {
                cardsWithoutCopies.Add(card);
            }
        }

        //Generating Panels
        foreach (Card card in cardsWithoutCopies.OrderBy(x => x.GetCardName()))
        {
            var go = Instantiate(cardHolderSlotPrefab, inventoryPanel);
            var cardGO = Instantiate(CS().cardCanvasPrefab, go.transform.Find("CardHolder"));
            MS().heroMenu.SetLayersForAllChildren(cardGO.transform, gameObject.layer);

            cardGO.GetComponent<RectTransform>().anchorMin = new Vector2(.5f, .5f);
            cardGO.GetComponent<RectTransform>().anchorMax = new Vector2(.5f, .5f);
            cardGO.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

            go.GetComponentInChildren<CardCanvas>().RenderMenuCard(card);
            // The label reads x2 for a card that appears twice in allPlayerCards.
            go.transform.Find("Image/Text").GetComponent<Text>().text = "x" + MS().heroMenu.deckBuilder.GetCopiesOfCardInList(card, allPlayerCards).ToString();
        }
        RenderButtons();
    }

    public void ConfirmSelection()
    {
        HideMenu();
        actionToCallAfter(selectedCard);
    }
}
