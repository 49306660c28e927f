using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hub of the campaign hero's progress: name, avatar, gold, XP, class levels and owned cards, kept
/// in heroSavedProgress and written to the save slot through SaveControl. It also shows the hero
/// screen (class levels), the deck builder and the card choice made when a class levels up.
/// </summary>
public class HeroMenu : BaseGameSystem
{
    public HeroSavedProgress heroSavedProgress;

    public DeckBuilderMenu deckBuilder;
    public HeroClassMenu heroClassMenu;
    public MaxClassPopupMenu maxClassPopupMenu;
    public CardCanvas expandedCard;

    /// <summary>
    /// Every card the player can own. Saved card IDs are turned back into cards from this deck.
    /// </summary>
    public PreconDeck allPlayerCardsDeck;
    public List<Sprite> avatarSprites = new List<Sprite>();

    public int balancingPercentage; //for AI
    public bool hardMode; //for AI

    /// <summary>
    /// One deck per class level: entry 0 holds the cards of level 1, entry 1 those of level 2, and
    /// so on. startingCards are given outright, and one card is chosen from choiceOfCards1 and one
    /// from choiceOfCards2.
    /// </summary>
    public List<PreconDeck> warriorCardChoices = new List<PreconDeck>();
    public List<PreconDeck> mageCardChoices = new List<PreconDeck>();
    public List<PreconDeck> priestCardChoices = new List<PreconDeck>();
    public List<PreconDeck> rogueCardChoices = new List<PreconDeck>();
    public List<PreconDeck> necromancerCardChoices = new List<PreconDeck>();
    public List<PreconDeck> monkCardChoices = new List<PreconDeck>();
    public List<PreconDeck> ninjaCardChoices = new List<PreconDeck>();

    //card choice shown while levelling
    public GameObject cardChoiceMenu;
    public Transform cardChoicePanel;
    public GameObject confirmChoiceButton;

    HeroClass levellingClass;
    PreconDeck levellingDeck;
    int choiceRound;
    Card selectedChoice;
    List<Card> cardsChosen = new List<Card>();

    /// <summary>
    /// Hero life with no class levels. Each class level adds HPPerLevel of its class.
    /// </summary>
    const int baseHP = 40;

    private void Start()
    {
        GC().Bus.Subscribe<PlayerClickedOnCardEvent>(OnCardClicked);
    }

    #region Save

    /// <summary>
    /// Needs SC().saveProgress to be set. With no saved hero, a fresh one starts with no cards,
    /// levels, XP or gold.
    /// </summary>
    public void LoadHeroProgress()
    {
        heroSavedProgress = HeroSavedProgress.CreateFromJSONString(SC().saveProgress.heroSavedProgress);
        if (heroSavedProgress == null)
        {
            heroSavedProgress = new HeroSavedProgress();
        }

        deckBuilder.cardsOwned = GetCardsByIDs(heroSavedProgress.cardIDsOwned);
        deckBuilder.cardsInDeck = GetCardsByIDs(heroSavedProgress.cardIDsInDeck);
        deckBuilder.skillsEquipped = GetCardsByIDs(heroSavedProgress.cardIDsEquippedSkills);
        deckBuilder.deck1 = GetCardsByIDs(heroSavedProgress.deck1Strings);
        deckBuilder.deck2 = GetCardsByIDs(heroSavedProgress.deck2Strings);
        deckBuilder.deck3 = GetCardsByIDs(heroSavedProgress.deck3Strings);

        balancingPercentage = heroSavedProgress.balancingPercentage;
        hardMode = heroSavedProgress.hardMode;
    }

    /// <summary>
    /// Copies the deck builder's lists and the difficulty into heroSavedProgress and saves the
    /// slot. Nothing is saved before a slot is loaded.
    /// </summary>
    public void SaveHeroProgress()
    {
        if (heroSavedProgress == null)
        {
            return;
        }

        heroSavedProgress.cardIDsOwned = GetIDsOfCards(deckBuilder.cardsOwned);
        heroSavedProgress.cardIDsInDeck = GetIDsOfCards(deckBuilder.cardsInDeck);
        heroSavedProgress.cardIDsEquippedSkills = GetIDsOfCards(deckBuilder.skillsEquipped);
        heroSavedProgress.deck1Strings = GetIDsOfCards(deckBuilder.deck1);
        heroSavedProgress.deck2Strings = GetIDsOfCards(deckBuilder.deck2);
        heroSavedProgress.deck3Strings = GetIDsOfCards(deckBuilder.deck3);

        heroSavedProgress.balancingPercentage = balancingPercentage;
        heroSavedProgress.hardMode = hardMode;

        SC().SaveGame();
    }

    /// <summary>
    /// Saved IDs with no matching card are skipped.
    /// </summary>
    List<Card> GetCardsByIDs(List<string> cardIDs)
    {
        List<Card> cards = new List<Card>();
        foreach (string cardID in cardIDs)
        {
            Card card = GetCardByID(cardID);
            if (card != null)
            {
                cards.Add(card);
            }
        }
        return cards;
    }

    List<string> GetIDsOfCards(List<Card> cards)
    {
        List<string> cardIDs = new List<string>();
        foreach (Card card in cards)
        {
            cardIDs.Add(card.uniqueID);
        }
        return cardIDs;
    }

    /// <summary>
    /// Returns null when no card in allPlayerCardsDeck has the ID.
    /// </summary>
    public Card GetCardByID(string cardID)
    {
        foreach (Card card in allPlayerCardsDeck.startingCards)
        {
            if (card.uniqueID == cardID)
            {
                return card;
            }
        }
        return null;
    }

    #endregion

    #region Hero

    public string GetHeroName()
    {
        return heroSavedProgress.heroName;
    }

    public void SetHeroName(string heroName)
    {
        heroSavedProgress.heroName = heroName;
    }

    public int GetAvatarImageInt()
    {
        return heroSavedProgress.avatarImageInt;
    }

    public void SetAvatarImageInt(int avatarImageInt)
    {
        heroSavedProgress.avatarImageInt = avatarImageInt;
    }

    /// <summary>
    /// Cards always go to the owned cards. With addToDeck, skills are also equipped while fewer
    /// than 3 are, and other cards are also put in the deck. Progress is saved.
    /// </summary>
    public void AddCards(List<Card> cards, bool addToDeck = false)
    {
        foreach (Card card in cards)
        {
            deckBuilder.cardsOwned.Add(card);
            if (addToDeck)
            {
                if (card is Skill)
                {
                    if (deckBuilder.skillsEquipped.Count < 3 && !deckBuilder.skillsEquipped.Contains(card))
                    {
                        deckBuilder.skillsEquipped.Add(card);
                    }
                }
                else
                {
                    deckBuilder.cardsInDeck.Add(card);
                }
            }
        }
        SaveHeroProgress();
    }

    /// <summary>
    /// A negative amount takes gold away. Progress is saved.
    /// </summary>
    public void AddGold(int amount)
    {
        heroSavedProgress.gold += amount;
        SaveHeroProgress();
    }

    public int GetCurrentGold()
    {
        return heroSavedProgress.gold;
    }

    public void AddXP(int amount)
    {
        heroSavedProgress.xp += amount;
        SaveHeroProgress();
    }

    #endregion

    #region Levels

    /// <summary>
    /// Total XP needed to reach a total hero level. Level 1 needs none, and each level after
    /// costs 100 times the level it is reached from: level 2 at 100, 3 at 300, 4 at 600.
    /// </summary>
    int XPToReachLevel(int level)
    {
        return 50 * level * (level - 1);
    }

    /// <summary>
    /// The total level the XP is worth, at least 1. A new hero can therefore take its first class
    /// level before earning any XP.
    /// </summary>
    public int GetTotalLevelFromXP()
    {
        int level = 1;
        while (heroSavedProgress.xp >= XPToReachLevel(level + 1))
        {
            level++;
        }
        return level;
    }

    /// <summary>
    /// The sum of the class levels taken so far.
    /// </summary>
    public int GetRecordedHeroTotalLevel()
    {
        int total = 0;
        for (int i = 0; i < System.Enum.GetNames(typeof(HeroClass)).Length; i++)
        {
            total += GetLevelForClass((HeroClass)i);
        }
        return total;
    }

    /// <summary>
    /// XP between the recorded level and the next one. For example, 200 at recorded level 2.
    /// </summary>
    public int XPForNextLevel()
    {
        int level = GetRecordedHeroTotalLevel();
        return XPToReachLevel(level + 1) - XPToReachLevel(level);
    }

    /// <summary>
    /// XP earned beyond the recorded level. It reaches XPForNextLevel once a level can be taken.
    /// </summary>
    public int XPPastCurrentLevel()
    {
        return heroSavedProgress.xp - XPToReachLevel(GetRecordedHeroTotalLevel());
    }

    public int GetLevelForClass(HeroClass heroClass)
    {
        switch (heroClass)
        {
            case HeroClass.Warrior: return heroSavedProgress.warriorLevel;
            case HeroClass.Mage: return heroSavedProgress.mageLevel;
            case HeroClass.Priest: return heroSavedProgress.priestLevel;
            case HeroClass.Rogue: return heroSavedProgress.rogueLevel;
            case HeroClass.Necromancer: return heroSavedProgress.necromancerLevel;
            case HeroClass.Monk: return heroSavedProgress.monkLevel;
            case HeroClass.Ninja: return heroSavedProgress.ninjaLevel;
        }
        return 0;
    }

    void SetLevelForClass(HeroClass heroClass, int level)
    {
        switch (heroClass)
        {
            case HeroClass.Warrior: heroSavedProgress.warriorLevel = level; break;
            case HeroClass.Mage: heroSavedProgress.mageLevel = level; break;
            case HeroClass.Priest: heroSavedProgress.priestLevel = level; break;
            case HeroClass.Rogue: heroSavedProgress.rogueLevel = level; break;
            case HeroClass.Necromancer: heroSavedProgress.necromancerLevel = level; break;
            case HeroClass.Monk: heroSavedProgress.monkLevel = level; break;
            case HeroClass.Ninja: heroSavedProgress.ninjaLevel = level; break;
        }
    }

    /// <summary>
    /// Life gained per class level: the warrior gains most, the mage least.
    /// </summary>
    int HPPerLevel(HeroClass heroClass)
    {
        if (heroClass == HeroClass.Warrior)
        {
            return 3;
        }
        if (heroClass == HeroClass.Mage)
        {
            return 1;
        }
        return 2;
    }

    /// <summary>
    /// With onlyThisLevel, the life that level adds; otherwise the life of a hero with only this
    /// class at that level. For example, a level 8 warrior has 40 + 8 × 3 = 64.
    /// </summary>
    public int GetHPForLevel(HeroClass heroClass, int level, bool onlyThisLevel)
    {
        if (onlyThisLevel)
        {
            return HPPerLevel(heroClass);
        }
        return baseHP + HPPerLevel(heroClass) * level;
    }

    public int GetHeroHP()
    {
        int hp = baseHP;
        for (int i = 0; i < System.Enum.GetNames(typeof(HeroClass)).Length; i++)
        {
            hp += HPPerLevel((HeroClass)i) * GetLevelForClass((HeroClass)i);
        }
        return hp;
    }

    List<PreconDeck> GetCardChoices(HeroClass heroClass)
    {
        switch (heroClass)
        {
            case HeroClass.Mage: return mageCardChoices;
            case HeroClass.Priest: return priestCardChoices;
            case HeroClass.Rogue: return rogueCardChoices;
            case HeroClass.Necromancer: return necromancerCardChoices;
            case HeroClass.Monk: return monkCardChoices;
            case HeroClass.Ninja: return ninjaCardChoices;
        }
        return warriorCardChoices;
    }

    /// <summary>
    /// Takes the class's next level once the XP allows a higher total level than recorded. The
    /// player first picks one card of choiceOfCards1 and one of choiceOfCards2 (an empty list is
    /// skipped); the level is recorded when the choice is done.
    /// </summary>
    public void BeginLevelling(HeroClass heroClass)
    {
        if (GetTotalLevelFromXP() <= GetRecordedHeroTotalLevel())
        {
            return;
        }

        levellingClass = heroClass;
        levellingDeck = GetCardChoices(heroClass)[GetLevelForClass(heroClass)];
        cardsChosen.Clear();
        choiceRound = 0;
        HideExpandedCard();
        ShowNextCardChoice();

        if (cardChoiceMenu.activeSelf)
        {
            GC().Bus.Publish(new CardChoiceMenuOpenedEvent());
        }
    }

    void ShowNextCardChoice()
    {
        choiceRound++;
        if (choiceRound > 2)
        {
            FinishLevelling();
            return;
        }

        List<Card> choices = choiceRound == 1 ? levellingDeck.choiceOfCards1 : levellingDeck.choiceOfCards2;
        if (choices.Count == 0)
        {
            ShowNextCardChoice();
            return;
        }

        foreach (Transform child in cardChoicePanel)
        {
            Destroy(child.gameObject);
        }
        foreach (Card card in choices)
        {
            GameObject cardCanvasObj = Instantiate(CS().cardCanvasPrefab, cardChoicePanel);
            SetLayersForAllChildren(cardCanvasObj.transform, gameObject.layer);
            cardCanvasObj.GetComponent<CardCanvas>().RenderMenuCard(card);
        }

        selectedChoice = null;
        confirmChoiceButton.SetActive(false);
        cardChoiceMenu.SetActive(true);
    }

    /// <summary>
    /// Button of the card choice: keeps the selected card and moves on to the next choice.
    /// </summary>
    public void ConfirmCardChoice()
    {
        if (selectedChoice == null)
        {
            return;
        }
        cardsChosen.Add(selectedChoice);
        HideExpandedCard();
        ShowNextCardChoice();
    }

    /// <summary>
    /// The level's starting cards go to the deck and skills, the chosen cards to the owned cards,
    /// then the deck builder opens.
    /// </summary>
    void FinishLevelling()
    {
        cardChoiceMenu.SetActive(false);
        selectedChoice = null;
        SetLevelForClass(levellingClass, GetLevelForClass(levellingClass) + 1);
        AddCards(levellingDeck.startingCards, true);
        AddCards(cardsChosen, false);
        MS().ShowDeckBuilder();
    }

    #endregion

    #region UI

    public void ShowHeroMenu()
    {
        gameObject.SetActive(true);
        deckBuilder.HideMenu();
        cardChoiceMenu.SetActive(false);
        maxClassPopupMenu.HideMenu();
        heroClassMenu.RenderClass(0);
        GC().Bus.Publish(new HeroMenuOpenedEvent());
    }

    public void ShowDeckBuilder()
    {
        gameObject.SetActive(true);
        heroClassMenu.gameObject.SetActive(false);
        cardChoiceMenu.SetActive(false);
        maxClassPopupMenu.HideMenu();
        deckBuilder.ShowMenu();
    }

    public void HideMenu()
    {
        deckBuilder.HideMenu();
        gameObject.SetActive(false);
    }

    public void ShowExpandedCard(Card card)
    {
        expandedCard.RenderMenuCard(card);
        expandedCard.gameObject.SetActive(true);
        // Grows from zero to 4x over 0.15 s; a tween already running is left to finish.
        expandedCard.transform.localScale = Vector3.zero;
        if (!LeanTween.isTweening(expandedCard.gameObject))
            LeanTween.scale(expandedCard.gameObject, Vector3.one * 4f, 0.15f).setEaseOutSine();
    }

    public void HideExpandedCard()
    {
        // Cancel first so a running grow tween does not keep scaling the hidden card.
        LeanTween.cancel(expandedCard.gameObject);
        expandedCard.gameObject.SetActive(false);
    }

    /// <summary>
    /// Gives the object and everything below it the layer, so cards made at run time show on the
    /// camera of the menu they are put in.
    /// </summary>
    public void SetLayersForAllChildren(Transform parent, int layer)
    {
        parent.gameObject.layer = layer;
        foreach (Transform child in parent)
        {
            SetLayersForAllChildren(child, layer);
        }
    }

    /// <summary>
    /// While the card choice is shown, a click on one of its cards selects it. Otherwise a click
    /// shows the card enlarged, and a click on the enlarged card hides it.
    /// </summary>
    private void OnCardClicked(PlayerClickedOnCardEvent gameEvent)
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        if (gameEvent.cardCanvas != null && gameEvent.cardCanvas == expandedCard)
        {
            HideExpandedCard();
            return;
        }

        if (cardChoiceMenu.activeInHierarchy && gameEvent.cardCanvas != null && gameEvent.cardCanvas.transform.parent == cardChoicePanel)
        {
            selectedChoice = gameEvent.card;
            foreach (CardCanvas cardCanvas in cardChoicePanel.GetComponentsInChildren<CardCanvas>())
            {
                cardCanvas.sourceHighlightEffect.SetActive(cardCanvas.cardRepresented == selectedChoice);
            }
            confirmChoiceButton.SetActive(true);
        }

        ShowExpandedCard(gameEvent.card);
    }

    #endregion
}
