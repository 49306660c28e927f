/*
 * Holds the state of a rogue-like run (deck, equipped skills, hero life, gold, status) and draws
 * the deck screen that is reached from the run's map. Three entry points open the screen in
 * different modes: ShowMenu for viewing, ShowRewardChoices for adding a card, and ShowCampsite for
 * healing or upgrading. The mode decides what a card click does and what warning appears on
 * leaving. Run state is written to PlayerPrefs through SaveRogueLikeProgress after changes such as
 * gold, life and status, and ShowMenu reads it back. Cards are stored by unique ID and resolved
 * through GetCardByID. A new run goes through character creation and then class choice, after
 * which ClassChosen resets the run and seeds the deck.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;

public class RogueLikeDeckMenu : BaseGameSystem
{
    /// <summary>
    /// Holds card references, with one entry per copy; the screen groups them by distinct card and
    /// shows the counts.
    /// </summary>
    public List<Card> cardsInDeck = new List<Card>();
    /// <summary>
    /// Skill cards are kept apart from the deck; DrawSkillList pads the skill row to three slots
    /// with placeholders.
    /// </summary>
    public List<Card> skillsEquipped= new List<Card>();
    public List<Card> cardChoices= new List<Card>();
    /// <summary>
    /// Indexed by the class number from the class choice menu; ClassChosen adds the chosen entry's
    /// starting cards.
    /// </summary>
    public List<PreconDeck> rogueLikeClassesStartingDecks = new List<PreconDeck>();
    public List<Card> allNonSkillCards = new List<Card>();
    public List<Card> allSkillCards = new List<Card>();
    public List<Card> defaultPlayerStartingCards = new List<Card>();
    public Text selectionPromptText;
    public Button confirmSelectionButton;
    public Transform selectionPanel;
    public Transform skillListTransform;
    public Transform deckListTransform;
    public Text deckCardsText;
    public CardSlotPanel cardSlotPrefab;
    public CardOnBoardCanvas cardOnBoardCanvasPrefab;
    public GameObject skillPlaceHolderImagePrefab;
    public CardCanvas expandedCard;
    public PreconDeck myDeck;
    /// <summary>
    /// This is the lookup pool for GetCardByID and GetAllCardsForLevel. On load, a saved ID that is
    /// found neither here nor as the shop's removal card is dropped.
    /// </summary>
    public PreconDeck allRogueLikeCardsDeck;
    public int bossesDefeated = 0;
    /// <summary>
    /// Life restored by resting at a campsite, capped at the hero's max life.
    /// </summary>
    public int campSiteHealingAmount = 20;
    public int currentGold = 0;
    public RogueLikeHeroStatus rogueLikeHeroStatus;

    public Text heroLifeText;
    public Text heroNameText;
    public Text currentGoldText;
    public Text seasonsCompletedText;
    public GameObject heroPanel;
    public RogueLikeUpgradeCardMenu cardUpgradePanel;
    public RogueLikeRewardCardMenu cardRewardPanel;
    /// <summary>
    /// View, AddCard or Upgrade; decides whether a card click expands the card or opens upgrade
    /// choices, and which confirmation CloseAndShowMap asks for.
    /// </summary>
    public DeckMenuMode menuMode;
    // Start is called before the first frame update
    void Start()
    {
        GC().Bus.Subscribe<PlayerClickedCardSlotEvent>(OnSlotClicked);
        GC().Bus.Subscribe<PlayerClickedOnCardEvent>(OnCardClicked);
    }


    public void ShowMenu()
    {
        gameObject.SetActive(true);
        // Loading runs before drawing so the lists reflect the saved run; a missing save or a hero
        // who is not living sends the player to character creation.
        LoadRogueLikeProgress();
        HideExpandedCard();
        menuMode = DeckMenuMode.View;
        cardUpgradePanel.gameObject.SetActive(false);
        cardRewardPanel.gameObject.SetActive(false);
        DrawScreen();
        if (rogueLikeHeroStatus != RogueLikeHeroStatus.Living)
        {
            GC().Bus.Publish(new NotificationShownEvent("Welcome to the Gauntlet! Your progress in this mode is saved seperately from the campaign. It is roguelike by design, so prepare for a challenge!"));
            StartNewCharacter();
        }
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }

    public void ShowRewardChoices(RogueLikeRewardType rewardType)
    {
        gameObject.SetActive(true);
        cardUpgradePanel.gameObject.SetActive(false);
        cardRewardPanel.gameObject.SetActive(false);
        DrawScreen();
        HideExpandedCard();
        // AddCard mode makes CloseAndShowMap ask for confirmation before the player leaves without
        // taking a card.
        menuMode = DeckMenuMode.AddCard;
        heroPanel.SetActive(false);
        cardRewardPanel.ShowRewardChoices(rewardType);
    }

    public void CloseAndShowMap()
    {
        if (menuMode == DeckMenuMode.AddCard)
        {
            // Leaving an unchosen reward goes to the map without marking the current map point
            // completed, unlike skipping an upgrade below.
            GC().Bus.Publish(new ConfirmationShownEvent("You have not yet chosen a card. Do you still wish to exit?", () => { MS().rogueLikeMenu.ShowMap(); }));
        }
        else
        {
            if (menuMode == DeckMenuMode.Upgrade)
            {
                GC().Bus.Publish(new ConfirmationShownEvent("You have not yet improved a card. Do you still wish to exit?",
                    () =>
                    {
                        // Skipping the upgrade still counts the campsite as used.
                        MS().rogueLikeMenu.rogueLikeMap.playerCurrentPointCompleted = true;
                        MS().rogueLikeMenu.ShowMap();
                    }));
            }
            else
            {
                MS().rogueLikeMenu.ShowMap();
            }
        }
    }

    public void ShowCampsite()
    {
        gameObject.SetActive(true);
        cardUpgradePanel.gameObject.SetActive(false);
        cardRewardPanel.gameObject.SetActive(false);
        DrawScreen();
        HideExpandedCard();

        // At full life there is nothing to heal, so the campsite goes straight to upgrade mode
        // without offering a choice.
        if (myDeck.hero.maxLife == myDeck.hero.GetCurrentLife())
        {
            var notificationString = "You have found a place to rest. Upgrade a card!";
            GC().Bus.Publish(new NotificationShownEvent(notificationString));

            menuMode = DeckMenuMode.Upgrade;
            heroPanel.SetActive(false);
            cardUpgradePanel.BeginUpgradeProcess();
            HighlightUpgradeableCards();
            return;
        }
       
        // A card held in several copies is counted once per copy; only whether the total is above
        // zero matters.
        var numberOfUpgradableCards = 0;
        foreach (var card in cardsInDeck)
        {
            if (card.upgradeCards.Count > 0)
            {
                numberOfUpgradableCards++;
            }
        }
        if (numberOfUpgradableCards > 0)
        {
            var notificationString = "You have found a place to rest. Restore up to "+ campSiteHealingAmount+" life or upgrade a card?";
            GC().Bus.Publish(new ChoiceMenuShownEvent(notificationString, "Restore Life", "Upgrade Card", () =>
            {
                // For example, with max 60, current 50 and healing 20, Min(60, 70) sets life to
                // 60.
                int heal = Mathf.Min(myDeck.hero.maxLife, myDeck.hero.GetCurrentLife() + campSiteHealingAmount);
                myDeck.hero.SetCurrentLife(heal);
                MS().rogueLikeMenu.rogueLikeMap.playerCurrentPointCompleted = true;
                // The save runs before the redraw so the new life and the completed point persist.
                SaveRogueLikeProgress();
                DrawHeroPanel();
                AC().LogEvent("gauntlet_season_" + MS().rogueLikeMenu.rogueLikeMap.seasonsCompleted+"_rest_chosen");
            },
            () =>
            {
                menuMode = DeckMenuMode.Upgrade;
                heroPanel.SetActive(false);
                cardUpgradePanel.BeginUpgradeProcess();
                HighlightUpgradeableCards();
            }));
        }
        else
        {
            // When no card can be upgraded, the campsite is marked completed and saved without
            // offering a choice.
            MS().rogueLikeMenu.rogueLikeMap.playerCurrentPointCompleted = true;
            SaveRogueLikeProgress();
        }
        
    }

    private void HighlightUpgradeableCards()
    {
        // Lights deck slots whose card has an upgrade; for skill canvases it shows the second
        // child of the skill panel instead.
        foreach (var cardSlotPanel in GetComponentsInChildren<CardSlotPanel>())
        {
            if(cardSlotPanel.cardRepresented.upgradeCards.Count > 0)
                cardSlotPanel.highlightImage.SetActive(true);
        }
        foreach (var cardOnBoardCanvas in GetComponentsInChildren<CardOnBoardCanvas>())
        {
            if(cardOnBoardCanvas.cardRepresented.upgradeCards.Count>0)
                cardOnBoardCanvas.skillPanel.transform.GetChild(1).gameObject.SetActive(true);
        }
    }

    private void DrawScreen()
    {
        DrawSkillList();
        DrawDeckList();
        DrawHeroPanel();
        heroPanel.SetActive(true);
        cardUpgradePanel.gameObject.SetActive(false);
    }

    private void DrawHeroPanel()
    {
        heroPanel.SetActive(true);
        heroLifeText.text = myDeck.hero.GetCurrentLife().ToString();
        heroNameText.text = myDeck.hero.GetCardName();
        currentGoldText.text = currentGold.ToString();
        seasonsCompletedText.text = "Status: "+rogueLikeHeroStatus.ToString() +"\nSeasons Completed: " +MS().rogueLikeMenu.rogueLikeMap.seasonsCompleted.ToString();
    }

    private void DrawSkillList()
    {
        foreach (RectTransform skillSlot in skillListTransform)
        {
            Destroy(skillSlot.gameObject);
        }

        foreach (var skill in skillsEquipped)
        {
            var skillCanvas = Instantiate(cardOnBoardCanvasPrefab.gameObject, skillListTransform);
            skillCanvas.GetComponent<CardOnBoardCanvas>().RenderMenuCard(skill);
            MS().heroMenu.SetLayersForAllChildren(skillCanvas.transform, gameObject.layer);
            skillCanvas.transform.localScale = Vector3.one * 1.4f;
        }
        // Pads the row to three skill slots. For example, one equipped skill draws two
        // placeholders, and three or more draw none.
        for (int i = 0; i < 3 - skillsEquipped.Count; i++)
        {
            Instantiate(skillPlaceHolderImagePrefab, skillListTransform);
        }
    }

    private void DrawDeckList()
    {
        //Destroying old cards
        foreach (RectTransform cardSlot in deckListTransform)
        {
            Destroy(cardSlot.gameObject);
        }
        //Generating Lists
        List<Card> cardsToRender = new List<Card>();
        // OrderBy is a stable sort, so cards end up ordered by mana cost with name as the
        // tie-breaker; Contains then keeps the first entry of each distinct card.
        foreach (Card card in cardsInDeck.OrderBy(x => x.GetCardName()).OrderBy(x => x.manaCost))
        {
            if (cardsToRender.Contains(card) == false)
            {
                cardsToRender.Add(card);
            }
        }
        //Generating Panels
        foreach (Card card in cardsToRender)
        {
            var go = Instantiate(cardSlotPrefab.gameObject, deckListTransform);
            go.GetComponent<CardSlotPanel>().RenderCard(card, MS().heroMenu.deckBuilder.GetCopiesOfCardInList(card, cardsInDeck));
        }

        // The height grows by 80 units per deck card, copies included, not per drawn slot.
        deckListTransform.GetComponent<RectTransform>().sizeDelta = new Vector2(deckListTransform.GetComponent<RectTransform>().sizeDelta.x,  cardsInDeck.Count * 80f);
        deckCardsText.text = cardsInDeck.Count.ToString();
    }

    public void ShowExpandedCard(Card card)
    {
        expandedCard.RenderMenuCard(card);
        expandedCard.gameObject.SetActive(true);
        expandedCard.transform.localScale = Vector3.zero;
        if (LeanTween.isTweening(expandedCard.gameObject) == false)
            LeanTween.scale(expandedCard.gameObject, Vector3.one * 4f, 0.15f).setEaseOutSine();
    }

    public void HideExpandedCard()
    {
        LeanTween.cancel(expandedCard.gameObject);
        expandedCard.gameObject.SetActive(false);
    }

    private void OnSlotClicked(PlayerClickedCardSlotEvent gameEvent)
    {
        if (gameObject.activeInHierarchy)
        {
            if (menuMode != DeckMenuMode.Upgrade)
            {
                if (gameObject.activeInHierarchy)
                {
                    ShowExpandedCard(gameEvent.card);
                }
            }
            else
            {
                // In upgrade mode, a slot click opens the upgrade choices for that card instead of
                // expanding it.
                ShowUpgradeChoicesForCard(gameEvent.card);
            }
        }
    }

    private void OnCardClicked(PlayerClickedOnCardEvent gameEvent)
    {
        if (gameObject.activeInHierarchy == true)
        {
            // A click on a CardCanvas only matters when that canvas is the expanded view, which it
            // closes; events without a canvas follow the same mode rule as slot clicks.
            if (gameEvent.cardCanvas != null)
            {
                if (gameEvent.cardCanvas == expandedCard)
                {
                    HideExpandedCard();
                    return;
                }
            }
            else
            {
                if (menuMode != DeckMenuMode.Upgrade)
                {
                    ShowExpandedCard(gameEvent.card);
                }
                else
                {
                    ShowUpgradeChoicesForCard(gameEvent.card);
                }
            }
        }
    }

    private void ShowUpgradeChoicesForCard(Card card)
    {
        cardUpgradePanel.ShowUpgradeChoicesForCard(card);
    }

    public void StartNewCharacter()
    {
        HideMenu();
        MS().characterCreationMenu.ShowMenu();
    }

    public void CharacterCreated(int avatarSpriteInt, string heroName)
    {
        MS().rogueLikeMenu.ShowMenu();
        // Name and avatar go into the first entry of the hero's name and sprite lists; the class
        // menu opened next finishes setup through ClassChosen.
        myDeck.hero.cardNames[0] = heroName;
        myDeck.hero.sprites[0]= MS().heroMenu.avatarSprites[avatarSpriteInt];

        MS().rogueLikeMenu.rogueLikeClassChoiceMenu.ShowMenu();
    }

    public void ClassChosen(int heroClass)
    {
        // Every new run resets the hero to 60 life and clears all run state before adding the
        // class's starting cards and the shared default cards.
        myDeck.hero.maxLife = 60;
        myDeck.hero.initialLife = 60;
        myDeck.hero.SetCurrentLife(60);
        myDeck.hero.classLevels.Clear();
        rogueLikeHeroStatus = RogueLikeHeroStatus.Living;
        cardsInDeck.Clear();
        skillsEquipped.Clear();
        cardChoices.Clear();
        bossesDefeated = 0;
        currentGold = 0;
        MS().rogueLikeMenu.rogueLikeMap.seasonsCompleted = 0;
        // Seasons are reset before the map is generated, and the save below stores the new map
        // together with the fresh deck.
        MS().rogueLikeMenu.rogueLikeMap.GenerateMap();
        AddPreconToMyDeck(rogueLikeClassesStartingDecks[heroClass]);
        foreach (var defaultCard in defaultPlayerStartingCards)
        {
            // Skill cards go to the equipped list and all other cards into the deck, the same
            // split AddPreconToMyDeck uses.
            if (defaultCard is Skill)
            {
                skillsEquipped.Add(defaultCard);
            }
            else
            {
                cardsInDeck.Add(defaultCard);
            }
        }

        SaveRogueLikeProgress();
        ShowMenu();
        GC().Bus.Publish(new NotificationShownEvent("Prepare yourself for a brave new adventure! After each battle your Hero's life will not restore itself. Press the forward arrow in the top right to continue."));
        AC().LogEvent("gauntlet_class_chosen_"+heroClass);
    }

    private void AddPreconToMyDeck(PreconDeck newDeckToAdd)
    {
        foreach (var card in newDeckToAdd.startingCards)
        {
            if (card is Skill)
            {
                skillsEquipped.Add(card);
            }
            else
            {
                cardsInDeck.Add(card);
            }
        }
    }

    public void PlayerDied()
    {
        rogueLikeHeroStatus = RogueLikeHeroStatus.Deceased;
        SaveRogueLikeProgress();
        // The first button reloads the current scene, and the second starts a new character.
        GC().Bus.Publish(new ChoiceMenuShownEvent("You have died, do you wish to start again?", "No thanks", "Yes please", () =>
        {
            Application.LoadLevel(Application.loadedLevel);
        }, StartNewCharacter));
    }

    public void RetirePlayer()
    {
        // The status becomes Retired and is saved only if the player confirms.
        GC().Bus.Publish(new ConfirmationShownEvent("You are about to retire and start a new Hero. Are you sure?", () =>
        {
            rogueLikeHeroStatus = RogueLikeHeroStatus.Retired;
            SaveRogueLikeProgress();
            StartNewCharacter();
        }));
    }

    public void SaveRogueLikeProgress()
    {
        // Cards are stored by uniqueID with one entry per copy, so two copies save as two
        // identical IDs.
        RogueLikeSavedProgress progressToSave = new RogueLikeSavedProgress();
        foreach (var card in cardsInDeck)
        {
            progressToSave.cardsInDeck.Add(card.uniqueID);
        }

        foreach (var card in skillsEquipped)
        {
            progressToSave.skillsEquipped.Add(card.uniqueID);
        }

        foreach (var card in cardChoices)
        {
            progressToSave.cardChoices.Add(card.uniqueID);
        }
        progressToSave.heroName = myDeck.hero.cardNames[0];
        // The avatar is saved as its index in the hero menu's sprite list and looked up by that
        // index on load.
        progressToSave.heroSpriteInt = MS().heroMenu.avatarSprites.IndexOf(myDeck.hero.sprites[0]);
        progressToSave.heroCurrentLife = myDeck.hero.GetCurrentLife();
        progressToSave.heroMaxLife = myDeck.hero.maxLife;
        progressToSave.bossesDefeated = bossesDefeated;
        progressToSave.currentGold = currentGold;
        progressToSave.rogueLikeHeroStatus = (int)rogueLikeHeroStatus;
        progressToSave.mapData = MS().rogueLikeMenu.rogueLikeMap.SaveMap();
        
        // The JSON is passed through StringUtil.Crypt and stored under the rogueLikeSave key,
        // replacing any earlier save.
        PlayerPrefs.SetString("rogueLikeSave", progressToSave.SaveToString());
    }

    private void LoadRogueLikeProgress()
    {
        // PlayerPrefs returns an empty string for a missing key, so a run with no save goes to
        // character creation instead of loading.
        if (PlayerPrefs.GetString("rogueLikeSave") == "")
        {
            StartNewCharacter();
            return;
        }

        var loadedProgress = PlayerPrefs.GetString("rogueLikeSave") == "" ? new RogueLikeSavedProgress() : RogueLikeSavedProgress.CreateFromJSONString(PlayerPrefs.GetString("rogueLikeSave"));
        //Deck stuff
        cardsInDeck.Clear();
        // IDs that GetCardByID cannot resolve are skipped, so a saved card that is not in the pool
        // loads as missing.
        foreach (var cardID in loadedProgress.cardsInDeck)
        {
            var card = GetCardByID(cardID);
            if(card!=null)
                cardsInDeck.Add(card);
        }
        skillsEquipped.Clear();
        foreach (var cardID in loadedProgress.skillsEquipped)
        {
            var card = GetCardByID(cardID);
            if (card != null)
                skillsEquipped.Add(card);
        }
        cardChoices.Clear();
        foreach (var cardID in loadedProgress.cardChoices)
        {
            var card = GetCardByID(cardID);
            if (card != null)
                cardChoices.Add(card);
        }

        myDeck.hero.cardNames[0] = loadedProgress.heroName;
        myDeck.hero.sprites[0] = MS().heroMenu.avatarSprites[loadedProgress.heroSpriteInt];
        myDeck.hero.SetCurrentLife(loadedProgress.heroCurrentLife);
        myDeck.hero.maxLife = loadedProgress.heroMaxLife;
        myDeck.hero.initialLife = loadedProgress.heroMaxLife;
        myDeck.hero.classLevels.Clear();
        bossesDefeated = loadedProgress.bossesDefeated;
        currentGold = loadedProgress.currentGold;
        // Any saved status other than Living stops the load before the map is read and starts
        // character creation.
        rogueLikeHeroStatus = (RogueLikeHeroStatus)loadedProgress.rogueLikeHeroStatus;
        if (rogueLikeHeroStatus != RogueLikeHeroStatus.Living)
        {
            StartNewCharacter();
            return;
        }
        MS().rogueLikeMenu.rogueLikeMap.LoadMap(loadedProgress.mapData);
    }

    public void AddGold(int goldToAdd)
    {
        currentGold += goldToAdd;
        SaveRogueLikeProgress();
    }
    /// <summary>
    /// Searches the rogue-like pool first, then checks the shop's removal card; if neither matches,
    /// it logs an error and returns null, which the load loops filter out.
    /// </summary>
    public Card GetCardByID(string cardID)
    {
        foreach (Card card in allRogueLikeCardsDeck.startingCards)
        {
            if (card.uniqueID == cardID)
            {
                return card;
            }
        }

        if (cardID == MS().rogueLikeMenu.rogueLikeShopMenu.removalServiceCard.uniqueID)
        {
            return MS().rogueLikeMenu.rogueLikeShopMenu.removalServiceCard;
        }
        Debug.LogError("Cant find Card with ID: " + cardID);
        return null;
    }

    /// <summary>
    /// Returns the pool cards whose rogueLikeCardLevel equals level, in pool order, or an empty
    /// list if none match.
    /// </summary>
    public List<Card> GetAllCardsForLevel(int level)
    {
        List<Card> cardsToReturn = new List<Card>();
        foreach (var card in allRogueLikeCardsDeck.startingCards)
        {
            if (card.rogueLikeCardLevel == level)
            {
                cardsToReturn.Add(card);
            }
        }

        return cardsToReturn;
    }
}
