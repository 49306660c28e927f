// One test per job of JOBS.md, each through the main scene as the host builds it.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests : World
{
    static HeroSavedProgress SavedHero(int slot) =>
        HeroSavedProgress.CreateFromJSONString(SaveProgress.CreateFromJSONString(PlayerPrefs.GetString("save" + slot)).heroSavedProgress);

    [Fact]
    public void Boot_EndsInMainMenu()
    {
        Start(fromBoot: true);
        Assert.Equal(1, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        Assert.True(MS.mainMenu.playButton.activeInHierarchy);
        Assert.True(MS.mainMenu.optionsButton.activeInHierarchy);
        NoExceptions();
    }

    [Fact]
    public void SaveSlot_SavedListedLoadedDeleted()
    {
        CreateHero("Arin");
        Restart();
        var slots = CC.sc.GetSlotNames();
        Assert.Equal(8, slots.Count);
        Assert.Equal(new[] { "Arin", "", "", "", "", "", "", "" }, slots);

        MS.mainMenu.PlayGame();
        Run(0.1f);
        var rows = MS.mainMenu.saveSlotPanel.transform.Find("HeroPanel/Scroll View/Viewport/Content/PlayCol");
        Assert.Equal("Arin", rows.GetChild(0).GetComponentInChildren<Text>().text);
        Assert.Equal("+", rows.GetChild(1).GetComponentInChildren<Text>().text);
        MS.mainMenu.LoadGame(0);
        Run(0.1f);
        MS.mainMenu.PlayGameSelectedSlot();
        Run(0.5f);
        Assert.Equal("Arin", Hero.GetHeroName());
        Assert.True(Hero.gameObject.activeInHierarchy);

        Restart();
        MS.mainMenu.PlayGame();
        MS.mainMenu.LoadGame(1); // a free slot: a new hero there
        MS.characterCreationMenu.nameField.text = "Bella";
        MS.characterCreationMenu.Confirm();
        Run(0.5f);
        Restart();
        Assert.Equal("Bella", CC.sc.GetSlotNames()[1]);
        MS.mainMenu.PlayGame();
        MS.mainMenu.LoadGame(1);
        MS.mainMenu.DeleteGame();
        Run(0.5f);
        MS.confirmDialogueMenu.ConfirmClicked();
        Restart();
        MS.mainMenu.PlayGame();
        Run(0.1f);
        Assert.False(MS.mainMenu.saveSlotsPlayButton.activeSelf); // no slot selected after a delete
        Assert.False(MS.mainMenu.saveSlotsDeleteButton.activeSelf);
        Assert.Contains("not available", Typed("call MainMenu.PlayGameSelectedSlot"));

        Restart();
        MS.mainMenu.PlayGame();
        MS.mainMenu.LoadGame(0);
        MS.mainMenu.DeleteGame();
        Run(0.5f);
        MS.confirmDialogueMenu.ConfirmClicked();
        Assert.True(CC.sc.AllSlotsEmpty());
        Assert.False(PlayerPrefs.HasKey("save0"));
        NoExceptions();
    }

    [Fact]
    public void HeroCreation_NameUnderThreeRefused()
    {
        CreateHero("Al");
        Run(1);
        Assert.Equal("Please enter a name with more than 2 characters.", Notice);
        Assert.False(MS.csc.gameObject.activeSelf);
        Assert.True(MS.characterCreationMenu.gameObject.activeSelf);

        MS.characterCreationMenu.nameField.text = "Ada";
        MS.characterCreationMenu.PrevAvatar();
        MS.characterCreationMenu.Confirm();
        Run(0.5f);
        Assert.False(MS.characterCreationMenu.gameObject.activeSelf);
        Assert.True(MS.csc.gameObject.activeSelf);
        var saved = SavedHero(0);
        Assert.Equal("Ada", saved.heroName);
        Assert.Equal(Hero.avatarSprites.Count - 1, saved.avatarImageInt);
        NoExceptions();
    }

    [Fact]
    public void Cutscene_AdvancedToItsEnd()
    {
        CreateHero();
        var dialogue = MS.csc.dialoguePanel.GetComponentInChildren<Text>();
        Assert.Equal("Demons stir beyond the mountains and the old wards are failing.", dialogue.text);
        Click(MS.csc); // too soon: ignored for 3 s
        Run(0.5f);
        Assert.StartsWith("Demons", dialogue.text);
        Run(3);
        Click(MS.csc);
        Run(0.5f);
        Assert.StartsWith("You set out from Port Haven", dialogue.text);
        Run(3);
        int ended = 0;
        GC.Bus.Subscribe<CutSceneEndedEvent>(e => ended++);
        Click(MS.csc);
        PlayerLoop.Step();
        Click(MS.csc); // again, before the ended scene is cleared away
        Run(1);
        Assert.Equal(1, ended);
        Assert.False(MS.csc.gameObject.activeSelf);
        Assert.Equal(0, MS.csc.cutsceneHolder.childCount);
        Assert.True(Hero.heroClassMenu.gameObject.activeInHierarchy);
        NoExceptions();
    }

    [Fact]
    public void Progression_XpAndClassLevelGained()
    {
        NewWarrior();
        Assert.Equal(1, Hero.GetLevelForClass(HeroClass.Warrior));
        Assert.Equal(43, Hero.GetHeroHP());
        Assert.Contains(Hero.deckBuilder.cardsOwned, c => c.uniqueID == "Spell Fireball"); // first choice
        Assert.True(Hero.deckBuilder.gameObject.activeInHierarchy);

        MS.ShowHeroMenu();
        Hero.heroClassMenu.RenderClass((int)HeroClass.Mage);
        Assert.False(Hero.heroClassMenu.levelPanel.levelUpButton.interactable); // no XP yet
        Hero.heroClassMenu.levelPanel.OnClick();
        Assert.Equal(0, Hero.GetLevelForClass(HeroClass.Mage));

        Hero.AddXP(100);
        Hero.heroClassMenu.RenderClass((int)HeroClass.Mage);
        Assert.True(Hero.heroClassMenu.levelPanel.levelUpButton.interactable);
        Hero.heroClassMenu.levelPanel.OnClick();
        Run(0.5f);
        while (Hero.cardChoiceMenu.activeSelf)
        {
            Click(Hero.cardChoicePanel.GetComponentsInChildren<CardCanvas>().Last());
            Hero.ConfirmCardChoice();
            Run(0.5f);
        }
        Hero.ConfirmCardChoice(); // once more, after the levelling: nothing left to confirm
        Assert.Equal(2, Hero.GetRecordedHeroTotalLevel());
        Assert.Equal(44, Hero.GetHeroHP());
        var saved = SavedHero(0);
        Assert.Equal((1, 1, 100), (saved.warriorLevel, saved.mageLevel, saved.xp));
        NoExceptions();
    }

    [Fact]
    public void DeckBuilder_CardAddedAndDeckSaved()
    {
        NewWarrior();
        var db = Hero.deckBuilder;
        Run(0.5f);
        int inDeck = db.cardsInDeck.Count;
        DoubleTap(CanvasOf(db.displayListTransform, "Spell Fireball"));
        Assert.Equal(inDeck + 1, db.cardsInDeck.Count);
        Assert.Contains("Spell Fireball", SavedHero(0).cardIDsInDeck);

        db.PressButtonDeck(1);
        MS.choiceDialogueMenu.ConfirmClicked2(); // Save
        MS.confirmDialogueMenu.ConfirmClicked();
        Assert.Equal(inDeck + 1 + db.skillsEquipped.Count, SavedHero(0).deck1Strings.Count);

        db.PressDeckCount();
        MS.confirmDialogueMenu.ConfirmClicked(); // empties the deck
        Assert.Empty(db.cardsInDeck);
        db.PressButtonDeck(1);
        MS.choiceDialogueMenu.ConfirmClicked1(); // Load
        MS.confirmDialogueMenu.ConfirmClicked();
        Assert.Equal(inDeck + 1, db.cardsInDeck.Count);
        Assert.Equal(inDeck + 1, SavedHero(0).cardIDsInDeck.Count);
        NoExceptions();
    }

    [Fact]
    public void QuestBattle_WonRewardsAndCompletionRecorded()
    {
        NewWarrior();
        EnterPortHaven();
        var qm = MS.campaignMenu.questMenu;
        Typed("pointer click QuestsButton"); // its handler sits on the hidden quest panel
        Assert.True(qm.isActiveAndEnabled);
        qm.questSlotsPanel.GetComponentInChildren<QuestEntry>().OnTap();
        Run(0.1f);
        qm.questSlotsPanel.GetComponentInChildren<EncounterEntry>().OnTap();
        RunUntil(() => MS.encounterMenu.isActiveAndEnabled, 20, "the encounter");
        var battle = MS.encounterMenu.battle;
        Assert.Equal("roadbandits", battle.battleID);
        Typed("pointer click BattleButton");
        WatchCutscene();
        PlayBattle();
        Assert.True(Ended.p1win);

        Assert.Contains(battle, qm.completedBattles);
        Assert.Contains(qm.allQuests, q => q.questID == "harbourtavern" && qm.IsQuestAvailable(q));
        Assert.Equal((20, 100), (Hero.GetCurrentGold(), Hero.heroSavedProgress.xp));
        Assert.Equal(2, Hero.deckBuilder.cardsOwned.Count(c => c.uniqueID == "Spell Fireball"));
        RunUntil(() => MS.postMatchSummaryMenu.rewardCard.gameObject.activeInHierarchy, 10, "the reward card");
        Typed("pointer click ButtonInventory");
        Run(1);
        Assert.False(MS.postMatchSummaryMenu.gameObject.activeSelf);

        Restart();
        CC.sc.LoadSlot(0);
        Assert.Contains(MS.campaignMenu.questMenu.completedBattles, b => b.battleID == "roadbandits");
        Assert.Equal(20, Hero.GetCurrentGold());
        NoExceptions();
    }

    [Fact]
    public void JobBoard_JobTakenAndRewarded()
    {
        NewWarrior();
        EnterPortHaven().MoveToJobBoard();
        var board = MS.campaignMenu.jobBoardMenu;
        RunUntil(() => board.isActiveAndEnabled, 20, "the job board");
        Assert.Equal(5, board.battles.Count);
        Assert.StartsWith(board.battles[0].playerName2 + " (Mild)", board.jobBoardPanel.GetChild(0).GetComponentInChildren<Text>().text);
        var job = board.battles[0];
        int gold = job.goldRewarded, xp = job.xpRewarded;
        board.AcceptJob(0);
        PlayBattle();
        Assert.True(Ended.p1win);
        Assert.Equal((gold, xp), (Hero.GetCurrentGold(), Hero.heroSavedProgress.xp));
        Assert.Equal((gold, xp), (SavedHero(0).gold, SavedHero(0).xp));
        NoExceptions();
    }

    [Fact]
    public void Shop_CardBoughtForItsPrice()
    {
        NewWarrior();
        Hero.AddGold(40);
        EnterPortHaven();
        MS.campaignMenu.questMenu.GoToShop();
        var shop = MS.campaignMenu.shopMenu;
        RunUntil(() => shop.isActiveAndEnabled, 20, "the shop");
        Run(0.1f);
        Click(CanvasOf(shop.cardHolderPanel, "Equipment Buckler"));
        Assert.False(shop.buyButton.interactable); // 50 > 40
        Assert.Contains("not available", Typed("call ShopMenu.BuySelectedCard"));
        Click(shop.buyButton);
        Assert.Equal(40, Hero.GetCurrentGold());
        Click(CanvasOf(shop.cardHolderPanel, "Spell Insight"));
        Assert.True(shop.buyButton.interactable);
        Click(shop.buyButton);
        Assert.Equal(10, Hero.GetCurrentGold());
        Assert.Contains(Hero.deckBuilder.cardsOwned, c => c.uniqueID == "Spell Insight");
        Assert.Contains("porthavenshopSpell Insight", CC.sc.saveProgress.cardsPurchased);
        Assert.DoesNotContain(shop.shop.GetCardsNotYetPurchased(), c => c.uniqueID == "Spell Insight");
        Assert.Equal("10", shop.goldRemainingText.text);
        Assert.Equal(10, SavedHero(0).gold);
        NoExceptions();
    }

    [Fact]
    public void Crafting_CardCraftedFromItsRecipe()
    {
        NewWarrior();
        EnterPortHaven();
        MS.campaignMenu.questMenu.GoToCraftSpot();
        var craft = MS.campaignMenu.craftingMenu;
        RunUntil(() => craft.isActiveAndEnabled, 20, "the crafting spot");
        var owned = Hero.deckBuilder.cardsOwned;
        int recruits = owned.Count(c => c.uniqueID == "Creature Recruit");
        DoubleTap(CanvasOf(craft.inventoryPanel, "Creature Recruit"));
        Run(0.5f);
        DoubleTap(CanvasOf(craft.inventoryPanel, "Creature Recruit"));
        craft.CraftCard();
        Assert.Equal(recruits - 2, owned.Count(c => c.uniqueID == "Creature Recruit"));
        Assert.Contains(owned, c => c.uniqueID == "Creature Veteran");
        Assert.Contains("Creature Veteran", SavedHero(0).cardIDsOwned);
        NoExceptions();
    }

    [Fact]
    public void Battle_PlayedToItsEndWithTheAiTakingTurns()
    {
        NewWarrior();
        int aiCasts = 0, aiAttacks = 0;
        GC.Bus.Subscribe<CardCastEvent>(e => aiCasts += e.card.controllingPlayer == P2 ? 1 : 0);
        GC.Bus.Subscribe<CardTargetedEvent>(e => aiAttacks += e.sourceCard.controllingPlayer == P2 ? 1 : 0);
        MS.encounterMenu.ShowEncounter(MS.campaignMenu.questMenu.allQuests[0].battles[0]);
        MS.encounterMenu.ShowCutScene();
        WatchCutscene();
        while (Ended == null) { WaitForMyTurn(); if (Ended == null) EndTurn(); } // the player only passes
        RunUntil(() => Exited, 10, "the game's exit");
        Assert.False(Ended.p1win);
        Assert.True(P1.GetHero() == null && GC.GetGameState() == GameState.Menu); // the board is cleared
        Assert.True(Ended.rounds > 1 && aiCasts > 0 && aiAttacks > 0);
        Assert.Equal(-10, Hero.balancingPercentage); // a loss eases the next battles
        Assert.Equal(-10, SavedHero(0).balancingPercentage);
        Assert.True(MS.campaignMenu.questMenu.isActiveAndEnabled);
        Assert.Empty(MS.campaignMenu.questMenu.completedBattles);
        NoExceptions();
    }

    [Fact]
    public void Unlock_GatesArenaAndRoguelikeWhileUnpaid()
    {
        Start();
        // Typed: the gated menus are hidden, the gated battle is no scene object to pass, and the
        // testing panel's buttons are shown only in test mode.
        Typed("call ArenaMenu.ShowMenu", "call ArenaMenu.StartBattle", "call RogueLikeMenu.ShowDeckMenu", "call MenuSystem.StartCardGameTest sewerswamp", "call MenuSystem.GetAllRewards");
        Run(0.5f);
        Assert.False(MS.arenaMenu.isActiveAndEnabled || MS.rogueLikeMenu.isActiveAndEnabled);
        Assert.True(MS.isActiveAndEnabled); // no battle set up
        Assert.Empty(Hero.deckBuilder.cardsOwned);
        MS.ShowArenaMenu();
        Assert.True(MS.iAPUnlockMenu.isActiveAndEnabled);
        Assert.False(MS.arenaMenu.isActiveAndEnabled);
        MS.iAPUnlockMenu.HideMenu();
        MS.ShowRogueLikeMenu();
        Assert.True(MS.iAPUnlockMenu.isActiveAndEnabled);
        Assert.False(MS.rogueLikeMenu.isActiveAndEnabled);
        MS.iAPUnlockMenu.HideMenu();
        MS.encounterMenu.ShowEncounter(MS.iAPUnlockMenu.lastBattleBeforeIAP);
        Assert.True(MS.iAPUnlockMenu.isActiveAndEnabled);
        Assert.False(MS.encounterMenu.isActiveAndEnabled);

        Store.StoreFront.MarkPurchasedForTest(IAPUnlockMenu.productId);
        MS.ShowArenaMenu();
        Assert.True(MS.arenaMenu.isActiveAndEnabled);
        Assert.False(MS.iAPUnlockMenu.isActiveAndEnabled);
        NoExceptions();
    }

    [Fact]
    public void Arena_DraftOnceUnlocked()
    {
        Start();
        Store.StoreFront.MarkPurchasedForTest(IAPUnlockMenu.productId);
        MS.ShowArenaMenu();
        var arena = MS.arenaMenu;
        for (int pick = 0; pick < 30; pick++)
        {
            Click(arena.cardChoice2);
            Assert.Same(arena.cardChoice2.cardRepresented, arena.selectedCard);
            arena.ConfirmSelection();
        }
        Assert.Equal(27, arena.cardsInDeck.Count);
        Assert.Equal(3, arena.skillsEquipped.Distinct().Count());
        Assert.True(arena.startMatchButton.gameObject.activeSelf);

        Restart();
        Store.StoreFront.MarkPurchasedForTest(IAPUnlockMenu.productId);
        MS.ShowArenaMenu();
        Assert.Equal(27, MS.arenaMenu.cardsInDeck.Count);
        Assert.True(MS.arenaMenu.startMatchButton.gameObject.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void RogueLike_MapRunOnceUnlocked()
    {
        Start();
        Store.StoreFront.MarkPurchasedForTest(IAPUnlockMenu.productId);
        MS.ShowRogueLikeMenu();
        Run(0.5f);
        Assert.True(MS.characterCreationMenu.isActiveAndEnabled);
        MS.characterCreationMenu.nameField.text = "Runa";
        MS.characterCreationMenu.Confirm();
        var classes = MS.rogueLikeMenu.rogueLikeClassChoiceMenu;
        Assert.True(classes.isActiveAndEnabled);
        classes.SelectClass((int)HeroClass.Mage);
        classes.ConfirmClass();
        var deck = MS.rogueLikeMenu.rogueLikeDeckMenu;
        Assert.Equal(60, deck.myDeck.hero.GetCurrentLife());
        Assert.Contains(deck.skillsEquipped, c => c.uniqueID == "Skill Flame Lash");
        int cards = deck.cardsInDeck.Count;
        deck.CloseAndShowMap();
        Run(1);
        var map = MS.rogueLikeMenu.rogueLikeMap;
        var start = map.allButtons.First(b => b.mapPoint != null && b.mapPoint.col == 0);
        start.PlayerPressedMapPoint();
        PlayBattle();
        Assert.True(Ended.p1win);
        Assert.Equal(map.battle.goldRewarded, deck.currentGold);
        Assert.True(map.playerCurrentPointCompleted);
        var reward = MS.rogueLikeMenu.rogueLikeDeckMenu.cardRewardPanel;
        Assert.True(reward.isActiveAndEnabled);
        Click(reward.cardChoice0);
        Typed("pointer click RogueLikeRewardCardMenu/ConfirmButton");
        Assert.Equal(cards + 1, deck.cardsInDeck.Count);
        deck.CloseAndShowMap();
        Run(1);
        Assert.DoesNotContain(map.allButtons, b => b.mapPoint == null && b.pointButton.gameObject.activeSelf);
        var next = map.allButtons.First(b => b.mapPoint != null && b.mapPoint.linkedBackPoints.Contains(map.playerCurrentPoint));
        next.PlayerPressedMapPoint();
        Run(1);
        Assert.Same(next.mapPoint, map.playerCurrentPoint);
        Assert.False(map.isActiveAndEnabled); // the point opened
        NoExceptions();

        Restart();
        Store.StoreFront.MarkPurchasedForTest(IAPUnlockMenu.productId);
        MS.ShowRogueLikeMenu();
        deck = MS.rogueLikeMenu.rogueLikeDeckMenu;
        Assert.Equal(RogueLikeHeroStatus.Living, deck.rogueLikeHeroStatus);
        Assert.Equal(cards + 1, deck.cardsInDeck.Count);
        Assert.Equal(map.battle.goldRewarded, deck.currentGold);
        Assert.Equal(1, MS.rogueLikeMenu.rogueLikeMap.playerCurrentPoint.col);
        NoExceptions();
    }

    [Fact]
    public void Puzzle_WonAndSaved()
    {
        Start();
        MS.ShowPuzzlesMenu();
        Run(0.1f);
        var icon = MS.puzzlesMenu.puzzleIconHolder.GetComponentInChildren<PuzzleIcon>();
        Assert.False(icon.completedIcon.activeSelf);
        icon.StartPuzzle();
        MS.confirmDialogueMenu.ConfirmClicked();
        WaitForMyTurn();
        foreach (var card in P1.cardsInHand.ToList()) if (Ended == null) Drag(card);
        RunUntil(() => Exited, 10, "the game's exit");
        Assert.True(Ended.p1win);
        Assert.Equal(2, Ended.rounds); // won in the first turn
        Assert.True(MS.puzzlesMenu.isActiveAndEnabled);

        Restart();
        MS.ShowPuzzlesMenu();
        Run(0.1f);
        Assert.Single(MS.puzzlesMenu.puzzlesCompleted);
        Assert.True(MS.puzzlesMenu.puzzleIconHolder.GetComponentInChildren<PuzzleIcon>().completedIcon.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void Tutorial_NotificationShownAndSaved()
    {
        CreateHero();
        Assert.Equal("Welcome to Spellsword Cards!\nCreate your hero and begin your adventure!", Notice);
        WatchCutscene();
        Assert.Equal("Level up a class for your hero. If it's your first time, the Warrior class is a good choice.", Notice);
        Run(0.5f);
        Click(MS.notificationMenu);
        Assert.False(MS.notificationMenu.isActiveAndEnabled);

        Restart();
        CC.sc.LoadSlot(0);
        Assert.True(Object.FindObjectOfType<TutorialControl>().HasDigestedMessageType(TutorialMessageType.Welcome));
        NoExceptions();
    }

    [Fact]
    public void Options_VolumeAndSpeedSaved()
    {
        Start();
        var options = MS.optionsMenu;
        // One Options button at the main menu opens the options.
        Assert.Single(Typed("show").Split('\n'), line => line.EndsWith("OptionsButton/Text: Options"));
        Typed("pointer click OptionsButton");
        Assert.True(options.isActiveAndEnabled);
        options.musicVolumeSlider.value = 0.2f;
        options.ChangedVolume();
        options.gameSpeedSlider.value = 1f;
        options.GameSpeedChanged();
        options.HideMenu();

        Restart();
        Assert.Equal(0.2f, MS.optionsMenu.musicVolumeSlider.value);
        Assert.Equal(1f, MS.optionsMenu.gameSpeedSlider.value);
        Assert.Equal(0.4f, GC.DelayBetweenActions(), 3);
        Run(3);
        Assert.Equal(0.2f, CC.audioCon.musicTracks[0].volume, 3);
        NoExceptions();
    }

    [Fact]
    public void Audio_MusicChosenForMenuAndBattle()
    {
        Start();
        Run(3);
        var audio = CC.audioCon;
        Assert.True(audio.musicTracks[audio.currentMusicTrack].isPlaying);
        Assert.Equal(0.5f, audio.musicTracks[audio.currentMusicTrack].volume, 3);
        Assert.DoesNotContain(audio.musicTracksGameplay, t => t.isPlaying);

        MS.ShowPuzzlesMenu();
        MS.puzzlesMenu.allPuzzles[0].StartBattle();
        RunUntil(() => GC.GetGameState() == GameState.Playing, 10, "the battle");
        Run(3);
        Assert.True(audio.musicTracksGameplay[audio.currentMusicTrackGameplay].isPlaying);
        Assert.Equal(0.25f, audio.musicTracksGameplay[audio.currentMusicTrackGameplay].volume, 3);
        Assert.DoesNotContain(audio.musicTracks, t => t.isPlaying);

        MS.optionsMenu.Surrender();
        Run(1);
        Assert.True(audio.musicTracks[audio.currentMusicTrack].isPlaying);
        Assert.DoesNotContain(audio.musicTracksGameplay, t => t.isPlaying);
        NoExceptions();
    }

    [Fact]
    public void Localisation_TermShownInAnotherLanguage()
    {
        Start();
        MS.mainMenu.PlayGame(); // slot 0 loaded
        MS.optionsMenu.languageDropdown.value = (int)SupportedLanguages.Chinese;
        MS.optionsMenu.LanguageChanged();
        var battle = MS.campaignMenu.questMenu.allQuests[0].battles[0];
        MS.encounterMenu.ShowEncounter(battle);
        Assert.Equal("遭遇", MS.encounterMenu.titleText.text);
        Assert.Equal("港湾镇", MS.encounterMenu.locationText.text);
        Assert.Equal("Road Bandits", MS.encounterMenu.battleNameText.text); // no term: the default
        Assert.Equal("Bandits block the coast road out of Port Haven.", MS.encounterMenu.summaryText.text); // English only
        MS.encounterMenu.ShowPreMatchCutScene();
        Run(0.5f);
        Assert.Equal("Hand over your purse traveller!", MS.csc.dialoguePanel.GetComponentInChildren<Text>().text);

        Restart();
        MS.mainMenu.PlayGame();
        MS.encounterMenu.ShowEncounter(MS.campaignMenu.questMenu.allQuests[0].battles[0]);
        Assert.Equal("遭遇", MS.encounterMenu.titleText.text);
        NoExceptions();
    }

    [Fact]
    public void Analytics_EventLogged()
    {
        Start();
        Assert.Contains("Firebase event: login", Log);
        MS.ShowPuzzlesMenu();
        Assert.Contains("Analytics event: Open_Puzzles", Log);
        Assert.Contains("Firebase event: Open_Puzzles", Log);
        GC.testMode = true; // analytics are off in test mode
        int lines = Log.Count;
        MS.ShowPuzzlesMenu();
        Assert.Equal(lines, Log.Count);
        NoExceptions();
    }
}
