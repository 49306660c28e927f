/*
 * Runs the crafting screen, which moves owned cards between an inventory grid and a bench of up to
 * three distinct cards, then turns the bench into a recipe's output card. Awake subscribes to card
 * clicks and to reaching a crafting spot, and the second of these calls ShowMenu to reset the
 * bench and rebuild the grid. A card moves by a double tap (OnCardClicked) or by a drag, where
 * DraggingCard starts it, DragEnterArea records the area under the pointer and Update calls
 * DraggingCardEnded on mouse release. The craftCards list is the single source for bench contents,
 * and every slot's "xN" label is recomputed from it and the deck builder's owned list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Linq;


public class CraftingMenu : BaseGameSystem
{
    /// <summary>
    /// Searched in list order by CraftCard, so when two recipes take the same inputs the earlier
    /// one wins.
    /// </summary>
    public List<CraftingRecipe> allRecipes = new List<CraftingRecipe>();
    /// <summary>
    /// Bench contents, holding one entry per copy; the same card may appear several times.
    /// </summary>
    public List<Card> craftCards = new List<Card>();
    public Transform craftSlotsPanel;
    public Transform inventoryPanel;
    public Button craftButton;
    public GameObject cardHolderSlotPrefab;
    public CardCanvas expandedCard;
    /// <summary>
    /// Double-tap window in seconds, set to 0.3 on a first tap and counted down in Update.
    /// </summary>
    float tapTimer;
    Card cardBeingDragged;
    public GameObject cardBeingDraggedShadow;
    /// <summary>
    /// Area the drag began in, copied from areaDraggedOver when dragging starts; 0 is the inventory
    /// and 1 is the bench, per DraggingCardEnded.
    /// </summary>
    int areaDraggedFrom;
    int areaDraggedOver;
    public GameObject recipeBook;
    public Transform recipesPanel;
    public GameObject recipeItemPrefab;
    public CardCanvas lastCanvasClicked;
    bool showOtherCards;
    bool showSkills;
    bool showWeapons;
    public Image weaponButtonImage;
    public Image skillButtonImage;
    public Image otherButtonImage;

    /// <summary>
    /// Vector2.zero means no drag press is recorded; DraggingCardEnded resets it to this value.
    /// </summary>
    Vector2 initialTouchPos = Vector2.zero;

    private void Awake()
    {
        GC().Bus.Subscribe<PlayerClickedOnCardEvent>(OnCardClicked);
        GC().Bus.Subscribe<PlayerReachedCraftingSpotEvent>(OnPlayerReachedCraftingSpot);
    }

    private void Update()
    {
        if (tapTimer > 0)
            tapTimer -= Time.deltaTime;


        if (cardBeingDragged != null)
        {
            // Once the pointer has moved more than a fifteenth of the screen height from the press
            // (72 px on a 1080 px screen), the hero menu's expanded card is hidden so it does not
            // cover the drag.
            if (initialTouchPos != Vector2.zero && Vector2.Distance(initialTouchPos, Input.mousePosition) > Screen.height / 15f && MS().heroMenu.expandedCard.gameObject.activeInHierarchy)
                MS().heroMenu.HideExpandedCard();



            var pos = MS().menuCamera.ScreenToWorldPoint(Input.mousePosition);
            // Only x and y follow the pointer; the fixed z of -10 keeps the shadow at one depth in
            // front of the menu camera.
            cardBeingDraggedShadow.transform.position = new Vector3(pos.x, pos.y, -10);
            if (Input.GetMouseButtonUp(0))
            {
                DraggingCardEnded(cardBeingDragged);
            }
        }

        // fix for card menu glitches, bordering malicious
        if (gameObject.activeInHierarchy)
        {
            // Each inventory slot's first two children are shown only while the slot is inside the
            // menu camera's view, and this is rechecked every frame while the menu is active.
            foreach (Transform cardHolderTransform in inventoryPanel)
            {
                var onScreen = cardHolderTransform.GetComponent<RectTransform>().IsVisibleFrom(MS().menuCamera);
                cardHolderTransform.GetChild(0).gameObject.SetActive(onScreen);
                cardHolderTransform.GetChild(1).gameObject.SetActive(onScreen);
            }
        }
    }


    private void OnCardClicked(PlayerClickedOnCardEvent gameEvent)
    {
        if (gameObject.activeInHierarchy)
        {
            // A second tap inside 0.3 s on any card other than the enlarged preview moves that
            // card to the other side; a tap on the preview itself never moves a card.
            if (tapTimer > 0 && gameEvent.cardCanvas != expandedCard)
            {
                // The side is chosen by whether the tapped canvas sits under the bench panel, not
                // by looking at craftCards.
                if (craftSlotsPanel.GetComponentsInChildren<CardCanvas>().ToList().Contains(gameEvent.cardCanvas))
                    RemoveCardFromBench(gameEvent.card);
                else
                    PutCardOnBench(gameEvent.card);
                HideExpandedCard();
                // Clearing the timer makes a third quick tap count as a new first tap, which shows
                // the preview again instead of moving the card back.
                tapTimer = 0;
            }
            else
            {
                tapTimer = 0.3f;
                // Tapping the open preview of the same card closes it; any other first tap shows
                // or replaces the preview.
                if (expandedCard.gameObject.activeInHierarchy && expandedCard.cardRepresented == gameEvent.card && gameEvent.cardCanvas == expandedCard)
                    HideExpandedCard();
                else
                    ShowExpandedCard(gameEvent.card);
            }
        }


    }


    public void ShowExpandedCard(Card card)
    {
        expandedCard.RenderMenuCard(card);
        expandedCard.gameObject.SetActive(true);
        // The preview grows from zero to four times its size over 0.15 s, unless a tween is
        // already running on it.
        expandedCard.transform.localScale = Vector3.zero;

        if (!LeanTween.isTweening(expandedCard.gameObject))
            LeanTween.scale(expandedCard.gameObject, Vector3.one * 4, 0.15f).setEaseOutSine();
    }
    public void HideExpandedCard()
    {
        // Running tweens are cancelled first so that a grow tween cannot keep going on the hidden
        // preview.
        LeanTween.cancel(expandedCard.gameObject);
        expandedCard.gameObject.SetActive(false);
    }
    private void OnPlayerReachedCraftingSpot(PlayerReachedCraftingSpotEvent gameEvent)
    {
        ShowMenu();
    }

    public void ShowMenu()
    {
        // Opening resets the bench and turns all three category filters back on, so nothing from
        // an earlier visit carries over.
        gameObject.SetActive(true);
        cardBeingDraggedShadow.SetActive(false);
        HideExpandedCard();
        craftCards.Clear();
        RenderCraftButton();
        showOtherCards = true;
        showSkills = true;
        showWeapons = true;

        // Both panels are emptied before the inventory is redrawn; the bench stays empty because
        // craftCards was cleared above.
        ClearInventoryPanel();
        ClearCraftingPanel();
        DrawInventoryCardList();
        recipeBook.SetActive(false);
        AC().LogEvent("open_crafting");
    }

    private void ClearInventoryPanel()
    {
        foreach (Transform slot in inventoryPanel)
        {
            Destroy(slot.gameObject);
        }
    }

    private void ClearCraftingPanel()
    {
        foreach (Transform slot in craftSlotsPanel)
        {
            Destroy(slot.gameObject);
        }
    }


    /// <summary>
    /// Builds the distinct owned cards that pass the weapon, skill and other filters, then drops
    /// any card whose copies are all on the bench.
    /// </summary>
    List<Card> GetUniqueInventoryCards()
    {
        List<Card> uniqueCardsOwned = new List<Card>();

        foreach (Card card in MS().heroMenu.deckBuilder.cardsOwned)
        {
            // A card counts as "other" only when it is neither a Skill nor a Weapon, so the third
            // filter never hides skills or weapons.
            if (uniqueCardsOwned.Contains(card) == false
            && (showWeapons || (card as Weapon) == null)
            && (showSkills || (card as Skill) == null)
            && (showOtherCards || (card as Skill) != null || (card as Weapon) != null))
                uniqueCardsOwned.Add(card);
        }

        foreach (Card card in craftCards)
        {
            // For example, owning 2 of a card with 2 on the bench gives 2 >= 2, so the card gets
            // no inventory slot; with 1 on the bench it stays.
            if (MS().heroMenu.deckBuilder.GetCopiesOfCardInList(card, craftCards) >= MS().heroMenu.deckBuilder.GetCopiesOfCardInList(card, MS().heroMenu.deckBuilder.cardsOwned))
                uniqueCardsOwned.Remove(card);
        }

        return uniqueCardsOwned;
    }
    /// <summary>
    /// Distinct bench cards in first-seen order; InstantiateCardsFromList sorts them by name
    /// anyway.
    /// </summary>
    List<Card> GetUniqueCraftingCards()
    {
        List<Card> uniqueCrafting = new List<Card>();

        foreach (Card card in craftCards)
        {
            if (uniqueCrafting.Contains(card) == false)
                uniqueCrafting.Add(card);
        }

        return uniqueCrafting;
    }

    /// <summary>
    /// Creates one slot per distinct card, sorted by card name, each holding a centred card canvas
    /// and an "xN" count label.
    /// </summary>
    void InstantiateCardsFromList(List<Card> uniqueCards, Transform panel)
    {
        foreach (Card card in uniqueCards.OrderBy(x => x.GetCardName()))
        {
            GameObject newSlot = Instantiate(cardHolderSlotPrefab, panel);
            var newCardCanvas = Instantiate(CS().cardCanvasPrefab, newSlot.transform.Find("CardHolder"));
            // The new canvas takes this menu's layer, so the menu camera renders it.
            MS().heroMenu.SetLayersForAllChildren(newCardCanvas.transform, gameObject.layer);
            newCardCanvas.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            newCardCanvas.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            newCardCanvas.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
            newSlot.GetComponentInChildren<CardCanvas>().RenderMenuCard(card);

            int copies = 0;
            // Inventory counts show copies not on the bench: owning 3 with 1 on the bench gives
            // "x2".
            if (panel == inventoryPanel)
                copies = MS().heroMenu.deckBuilder.GetCopiesOfCardInList(card, MS().heroMenu.deckBuilder.cardsOwned) - MS().heroMenu.deckBuilder.GetCopiesOfCardInList(card, craftCards);
            else if (panel == craftSlotsPanel)
            {
                copies = MS().heroMenu.deckBuilder.GetCopiesOfCardInList(card, craftCards);
            }
            newSlot.transform.Find("Image/Text").GetComponent<Text>().text = "x" + copies.ToString();
        }

    }

    private void DrawInventoryCardList()
    {
        List<Card> uniqueCardsOwned = GetUniqueInventoryCards();

        InstantiateCardsFromList(uniqueCardsOwned, inventoryPanel);

    }



    /// <summary>
    /// Must run after the card is added to craftCards, because both the bench label and the
    /// inventory count read the updated list.
    /// </summary>
    void AddCraftCard(Card card)
    {
        DrawCraftCard(card);
        RemoveCardInInventory(card);
        RenderCraftButton();
    }
    void AddInventoryCard(Card card)
    {
        DrawInventoryCard(card);
        RemoveCardInCrafting(card);
        RenderCraftButton();
    }

    void DrawCraftCard(Card card)
    {
        // The card is already in craftCards at this point, so a count above 1 means a slot already
        // exists and only its label changes; a count of exactly 1 means this is the first copy and
        // a new "x1" slot is made.
        if (MS().heroMenu.deckBuilder.GetCopiesOfCardInList(card, craftCards) > 1)
        {
            foreach (CardCanvas existingCard in craftSlotsPanel.GetComponentsInChildren<CardCanvas>())
            {
                if (existingCard.cardRepresented == card)
                {
                    var copies = MS().heroMenu.deckBuilder.GetCopiesOfCardInList(card, craftCards);
                    // The canvas sits under the slot's CardHolder child, so two parent steps reach
                    // the slot that owns the "Image/Text" label.
                    existingCard.transform.parent.parent.Find("Image/Text").GetComponent<Text>().text = "x" + copies.ToString();
                    break;
                }
            }
        }
        else
        {
            GameObject newSlot = Instantiate(cardHolderSlotPrefab, craftSlotsPanel);
            var newCardCanvas = Instantiate(CS().cardCanvasPrefab, newSlot.transform.Find("CardHolder"));
            MS().heroMenu.SetLayersForAllChildren(newCardCanvas.transform, gameObject.layer);
            newCardCanvas.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            newCardCanvas.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            newCardCanvas.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
            newSlot.GetComponentInChildren<CardCanvas>().RenderMenuCard(card);
            newSlot.transform.Find("Image/Text").GetComponent<Text>().text = "x1";
        }
    }
    /// <summary>
    /// Updates the matching inventory slot's count after a card goes to the bench, and destroys the
    /// slot when no free copies remain.
    /// </summary>
    void RemoveCardInInventory(Card card)
    {
        foreach (CardCanvas existingCard in inventoryPanel.GetComponentsInChildren<CardCanvas>())
        {
            if (existingCard.cardRepresented == card)
            {
                var copies = MS().heroMenu.deckBuilder.GetCopiesOfCardInList(card, MS().heroMenu.deckBuilder.cardsOwned) - MS().heroMenu.deckBuilder.GetCopiesOfCardInList(card, craftCards);
                if (copies > 0)
                    existingCard.transform.parent.parent.Find("Image/Text").GetComponent<Text>().text = "x" + copies.ToString();

                else
                {
                    Destroy(existingCard.transform.parent.parent.gameObject);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Mirrors DrawCraftCard for the inventory, and is called after the card has left craftCards.
    /// </summary>
    void DrawInventoryCard(Card card)
    {
        // Cards hidden by the active filters get no slot, matching what GetUniqueInventoryCards
        // would build.
        if (showWeapons == false && card as Weapon != null)
            return;

        if (showSkills == false && card as Skill != null)
            return;

        if (showOtherCards == false && card as Skill == null && card as Weapon == null)
            return;


        var copies = MS().heroMenu.deckBuilder.GetCopiesOfCardInList(card, MS().heroMenu.deckBuilder.cardsOwned) - MS().heroMenu.deckBuilder.GetCopiesOfCardInList(card, craftCards);
        // Free copies above 1 mean a slot is already shown and only its label changes; exactly 1
        // means the card was fully on the bench until now, so a fresh "x1" slot is created.
        if (copies > 1)
        {
            foreach (CardCanvas existingCard in inventoryPanel.GetComponentsInChildren<CardCanvas>())
            {
                if (existingCard.cardRepresented == card)
                {
                    existingCard.transform.parent.parent.Find("Image/Text").GetComponent<Text>().text = "x" + copies.ToString();
                    break;
                }
            }
        }
        else
        {

            GameObject newSlot = Instantiate(cardHolderSlotPrefab, inventoryPanel);
            var newCardCanvas = Instantiate(CS().cardCanvasPrefab, newSlot.transform.Find("CardHolder"));
            MS().heroMenu.SetLayersForAllChildren(newCardCanvas.transform, gameObject.layer);
            newCardCanvas.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            newCardCanvas.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            newCardCanvas.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
            newSlot.GetComponentInChildren<CardCanvas>().RenderMenuCard(card);
            newSlot.transform.Find("Image/Text").GetComponent<Text>().text = "x1";
        }
    }
    /// <summary>
    /// Counterpart of RemoveCardInInventory for the bench, reading craftCards after the removal.
    /// </summary>
    void RemoveCardInCrafting(Card card)
    {
        foreach (CardCanvas existingCard in craftSlotsPanel.GetComponentsInChildren<CardCanvas>())
        {
            if (existingCard.cardRepresented == card)
            {

                var copies = MS().heroMenu.deckBuilder.GetCopiesOfCardInList(card, craftCards);
                if (copies > 0)
                    existingCard.transform.parent.parent.Find("Image/Text").GetComponent<Text>().text = "x" + copies.ToString();
                else
                {
                    Destroy(existingCard.transform.parent.parent.gameObject);
                    break;
                }
            }
        }
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }

    void RenderCraftButton()
    {
        // Craft stays disabled while the bench is empty.
        craftButton.interactable = craftCards.Count > 0;
    }

    /// <summary>
    /// Starts a drag; Update then moves the shadow each frame and ends the drag on mouse release.
    /// </summary>
    public void DraggingCard(Card card)
    {
        cardBeingDragged = card;
        cardBeingDraggedShadow.SetActive(true);
        cardBeingDraggedShadow.GetComponent<CanvasGroup>().alpha = 0;
        // The shadow fades in over 0.4 s only after 0.3 s, so a quick tap does not flash it.
        LeanTween.alphaCanvas(cardBeingDraggedShadow.GetComponent<CanvasGroup>(), 1f, 0.4f).setDelay(0.3f);
        // The start area is whatever DragEnterArea last recorded, so the pointer must already have
        // entered an area.
        areaDraggedFrom = areaDraggedOver;
        initialTouchPos = Input.mousePosition;
    }

    /// <summary>
    /// Any further copy of a card already on the bench is always accepted, but only three distinct
    /// cards fit: with A, A, B and C on the bench, another A is added and D is refused with a
    /// notification.
    /// </summary>
    void PutCardOnBench(Card card)
    {
        List<Card> uniqueCraftCards = new List<Card>();
        foreach (Card craftCard in craftCards)
        {
            if (uniqueCraftCards.Contains(craftCard) == false)
                uniqueCraftCards.Add(craftCard);
        }
        if (uniqueCraftCards.Contains(card) || uniqueCraftCards.Count < 3)
        {
            craftCards.Add(card);
            AddCraftCard(card);
        }
        else
        {
            GC().Bus.Publish(new NotificationShownEvent(MS().GetLocalizedString("The crafting bench is full, remove cards to free a place before adding another.")));
        }
    }
    void RemoveCardFromBench(Card card)
    {
        // Removes one copy; the other copies stay on the bench.
        craftCards.Remove(card);
        AddInventoryCard(card);
    }

    /// <summary>
    /// Only a move from inventory (0) to bench (1) or from bench to inventory changes anything; a
    /// drop in the same area just ends the drag.
    /// </summary>
    public void DraggingCardEnded(Card card)
    {
        cardBeingDraggedShadow.SetActive(false);
        LeanTween.cancel(cardBeingDraggedShadow);

        // put card on bench
        if (areaDraggedFrom == 0 && areaDraggedOver == 1)
            PutCardOnBench(card);
        // remove card from bench
        else if (areaDraggedFrom == 1 && areaDraggedOver == 0)
            RemoveCardFromBench(card);

        cardBeingDragged = null;
        initialTouchPos = Vector2.zero;

        // Clears the highlight on the first DeckbuilderDeckArea found under this menu.
        GetComponentInChildren<DeckbuilderDeckArea>().StopHighlight();
    }

    public void DragEnterArea(int areaInt)
    {
        areaDraggedOver = areaInt;
    }

    public void DragExitArea(int areaInt)
    {
    }

    /// <summary>
    /// Tells DeckbuilderDeckArea to highlight only while a drag would move a card to the other
    /// area.
    /// </summary>
    public bool ShouldHighlightArea()
    {
        if (cardBeingDragged != null)
        {
            // put card on bench
            if (areaDraggedFrom == 0 && areaDraggedOver == 1)
                return true;
            // remove card from bench
            else if (areaDraggedFrom == 1 && areaDraggedOver == 0)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Compares the bench with each recipe as a multiset, crafts the first exact match and
    /// otherwise shows a failure notification.
    /// </summary>
    public void CraftCard()
    {
        bool found = false;

        foreach (CraftingRecipe recipe in allRecipes)
        {
            bool isSame = true;
            List<Card> requirements = new List<Card>();
            requirements.AddRange(recipe.cardsIn);


            // Each bench card uses up one matching requirement. With cardsIn A, A, B, a bench of
            // A, B leaves one A and fails, and a bench of A, A, B, C fails on C.
            foreach (Card card in craftCards)
            {
                if (requirements.Contains(card))
                {
                    requirements.RemoveAt(requirements.IndexOf(card));
                }
                else
                {
                    isSame = false;
                    break;
                }
            }
            // if list empty
            if (requirements.Count == 0 && isSame == true)
            {
                foreach (Card card in craftCards)
                {

                    // One copy of each used card is taken out of the deck, the equipped skills and
                    // the owned list, so a duplicate removes one copy per bench entry.
                    MS().heroMenu.deckBuilder.cardsInDeck.Remove(card);
                    MS().heroMenu.deckBuilder.skillsEquipped.Remove(card);
                    MS().heroMenu.deckBuilder.cardsOwned.Remove(card);
                }

                // add new card
                var newCard = recipe.cardOut;
                List<Card> newCards = new List<Card>();
                newCards.Add(newCard);
                MS().heroMenu.AddCards(newCards);
                // clear inventory and crafting panels
                craftCards.Clear();
                RenderCraftButton();
                ClearInventoryPanel();
                ClearCraftingPanel();
                DrawInventoryCardList();

                GC().Bus.Publish(new NotificationShownEvent(MS().GetLocalizedString("The crafting succeeded!") + " " + newCard.GetCardName() + " " + MS().GetLocalizedString("was placed in your inventory.")));
                ShowExpandedCard(recipe.cardOut);
                found = true;
                AC().LogEvent("craft_card_" + newCard.uniqueID);
                break;
            }
        }
        if (!found)
        {
            GC().Bus.Publish(new NotificationShownEvent(MS().GetLocalizedString("The crafting failed, try another recipe.")));
        }
    }

    /// <summary>
    /// Lists recipes from every completed battle, one entry per recipe, in battle order.
    /// </summary>
    public void DrawRecipes() {
        HideExpandedCard();
        recipeBook.SetActive(true);
        List<CraftingRecipe> unlockedRecipes = new List<CraftingRecipe>();
        foreach (var battle in MS().campaignMenu.questMenu.completedBattles)
        {
            unlockedRecipes.AddRange(battle.craftingRecipes);
        }


        
        foreach (Transform recipePanel in recipesPanel)
        {
            Destroy(recipePanel.gameObject);
        }

        foreach (var recipe in unlockedRecipes)
        {
            GameObject recipeItem = Instantiate(recipeItemPrefab, recipesPanel);

            var cardsInString = "";
            for (int i = 0; i < recipe.cardsIn.Count; i++)
            {
                var cardIn = recipe.cardsIn[i];
                // Each entry lists the inputs one per line, with "+ " before every input after the
                // first and "= " before the output: "A\n+ B\n= C".
                cardsInString += (i == 0 ? "" : "\n+ ") + cardIn.GetCardName();
            }
            cardsInString += "\n= " + recipe.cardOut.GetCardName();
            recipeItem.GetComponentInChildren<Text>().text = cardsInString;
        }
        // The list height is set to 140 units per recipe, keeping the width unchanged.
        recipesPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(recipesPanel.GetComponent<RectTransform>().sizeDelta.x, unlockedRecipes.Count * 140);
    }

    public void CloseRecipeBook()
    {
        recipeBook.SetActive(false);
    }

    /// <summary>
    /// Each filter toggle makes its button image transparent when off and white when on, then
    /// rebuilds only the inventory; the bench is left as it is.
    /// </summary>
    public void ToggleWeaponFilter()
    {
        showWeapons = !showWeapons;
        weaponButtonImage.color = !showWeapons ? new Color(1, 1, 1, 0) : Color.white;
        ClearInventoryPanel();
        DrawInventoryCardList();
    }
    public void ToggleSkillFilter()
    {
        showSkills = !showSkills;
        skillButtonImage.color = !showSkills ? new Color(1, 1, 1, 0) : Color.white;
        ClearInventoryPanel();
        DrawInventoryCardList();
    }
    public void ToggleOtherFilter()
    {
        showOtherCards = !showOtherCards;
        otherButtonImage.color = !showOtherCards ? new Color(1, 1, 1, 0) : Color.white;
        ClearInventoryPanel();
        DrawInventoryCardList();
    }
}
