/*
 * Routes the game between its menus and card battles. Start subscribes to cutscene-ended and
 * game-exited events and, after a short delay, opens the main menu. Most Show methods first call
 * ShowMenuSystem and HideAllMenus so only one menu is visible. StartCardGame hides the menu layer
 * and publishes a SetupGameEvent and then a GameStartedEvent; when the game exits,
 * ShowPostMatchSummary picks the next menu by game mode and outcome and nudges the difficulty
 * balance. Localization lookups and a test-mode consistency check over card IDs and localization
 * keys are also here.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuSystem : BaseGameSystem
{
	public MainMenu mainMenu;
	public EncounterMenu encounterMenu;
	public CutSceneControl csc;
	public CampaignMenu campaignMenu;
	public LocationMenu locationMenu;
	public HeroMenu heroMenu;
	public PostMatchSummaryMenu postMatchSummaryMenu;
	public CharacterCreationMenu characterCreationMenu;
	public OptionsMenu optionsMenu;
	public NotificationMenu notificationMenu;
	public ConfirmDialogueMenu confirmDialogueMenu;
	public ChoiceDialogueMenu choiceDialogueMenu;
	public BattleVersusIntro battleVersusIntro;
	public ArenaMenu arenaMenu;
	public PuzzlesMenu puzzlesMenu;
	public RogueLikeMenu rogueLikeMenu;
	public IAPUnlockMenu iAPUnlockMenu;
	public Transform navPanel;

	//cutscenes
	public CutSceneDialogue introCutScenePrefab;
	public GameObject levelUpReminder;
	public Camera menuCamera;
	public Camera gameCamera;
	public GameObject earlyAcessScreen;

	public List<CardEffect> cardEffects = new List<CardEffect>(); 

	/// <summary>
	/// Runs before Start. It caps the frame rate at 60 and reserves room for 800 simultaneous
	/// LeanTween tweens before any menu animates.
	/// </summary>
	private void Awake()
	{
		Application.targetFrameRate = 60;
		LeanTween.init(800);
	}

	// Use this for initialization
	void Start()
	{
		GC().Bus.Subscribe<CutSceneEndedEvent>(OnCutSceneEnded);
		GC().Bus.Subscribe<GameExitedEvent>(ShowPostMatchSummary);
		// Showing the menus is deferred by 0.01 seconds, so the test-mode card check below runs
		// before any menu is shown.
		LeanTween.delayedCall(0.01f, () =>
		{
			ShowMenuSystem();
			HideAllMenus();
			mainMenu.ShowMenu();
		});

		if (GC().testMode)
		{
			TestCards();
		}

	}

	/// <summary>
	/// Returns the menu camera while it is active and enabled, otherwise the game camera. This
	/// follows whichever camera ShowMenuSystem or HideMenuSystem left on.
	/// </summary>
	public Camera GetCamera()
	{
		if (menuCamera.isActiveAndEnabled)
		{
			return menuCamera;
		}
		return gameCamera;
	}

	/// <summary>
	/// The intro cutscene is recognised by comparing the ended object with the intro prefab's
	/// GameObject. Any other cutscene shows the early access screen only for the battle with ID
	/// sewerswamp, and only when IsBattleAvailable returns false.
	/// </summary>
	void OnCutSceneEnded(CutSceneEndedEvent gameEvent)
	{
		if (gameEvent.cutsceneObj == introCutScenePrefab.gameObject)
		{
			ShowHeroMenu();
		}
		else
		{
			if (MS().encounterMenu.battle.battleID == "sewerswamp" && !MS().encounterMenu.battle.IsBattleAvailable())
			{
				ShowEarlyAccessScreen();
			}
		}
	}

	/// <summary>
	/// ShowMenuSystem and HideMenuSystem are a pair. Each swaps which camera is active and points
	/// the options menu's canvas at the camera left running, so the options menu renders in both
	/// menus and battles.
	/// </summary>
	void ShowMenuSystem()
	{
		gameObject.SetActive(true);
		gameCamera.gameObject.SetActive(false);
		optionsMenu.GetComponentInParent<Canvas>().worldCamera = menuCamera;
	}

	void HideMenuSystem()
	{
		gameObject.SetActive(false);
		gameCamera.gameObject.SetActive(true);
		optionsMenu.GetComponentInParent<Canvas>().worldCamera = gameCamera;
	}

	/// <summary>
	/// Every menu the system owns must be listed here, because each Show method relies on this call
	/// to leave just one menu visible.
	/// </summary>
	void HideAllMenus()
	{
		mainMenu.HideMenu();
		locationMenu.HideMenu();
		encounterMenu.HideMenu();
		campaignMenu.HideMenu();
		csc.HideMenu();
		heroMenu.HideMenu();
		postMatchSummaryMenu.HideMenu();
		characterCreationMenu.HideMenu();
		optionsMenu.HideMenu();
		notificationMenu.HideMenu();
		confirmDialogueMenu.HideMenu();
		choiceDialogueMenu.HideMenu();
		earlyAcessScreen.SetActive(false);
		battleVersusIntro.HideMenu();
		arenaMenu.HideMenu();
		puzzlesMenu.HideMenu();
		rogueLikeMenu.HideMenu();
		iAPUnlockMenu.HideMenu();
	}

	/// <summary>
	/// Without test mode or the unlock flag, only the unlock menu is opened, and the current menus
	/// stay as they are.
	/// </summary>
	public void ShowRogueLikeMenu()
	{
		if (GC().testMode || MS().iAPUnlockMenu.unlocked)
		{
			ShowMenuSystem();
			HideAllMenus();
			rogueLikeMenu.ShowDeckMenu();
			AC().LogEvent("Open_Gauntlet");
		}
		else
		{
			MS().iAPUnlockMenu.ShowMenu();
		}
	}

	public void ShowPuzzlesMenu()
	{
		ShowMenuSystem();
		HideAllMenus();
		puzzlesMenu.ShowMenu();
		AC().LogEvent("Open_Puzzles");
	}

	public void ShowArenaMenu()
	{
		if (GC().testMode || MS().iAPUnlockMenu.unlocked)
		{
			ShowMenuSystem();
			HideAllMenus();
			arenaMenu.ShowMenu();
			AC().LogEvent("Open_Arena");
		}
		else
		{
			MS().iAPUnlockMenu.ShowMenu();
		}
	}

	public void ShowIntroCutScene()
	{
		csc.ShowCutScene(introCutScenePrefab.gameObject, "intro");
	}

	/// <summary>
	/// Player names come from each deck's hero card. The versus intro plays for 3.5 seconds before
	/// the menus are hidden and the setup event is published. Unlike StartCardGameTest, this path
	/// also passes the hero menu's balancingPercentage and the battle's gameSetupAction.
	/// </summary>
	public void StartCardGame(BattleDefinition battle)
	{
		battle.playerName1 = battle.deck1.hero.GetCardName();
		battle.playerName2 = battle.deck2.hero.GetCardName();
		battleVersusIntro.ShowMenu(battle);
		LeanTween.delayedCall(3.5f, () =>
		{
			battleVersusIntro.HideMenu();
			HideMenuSystem();
			SetupGameEvent e = new SetupGameEvent();
			e.playerName1 = battle.playerName1;
			e.playerName2 = battle.playerName2;
			e.preconDeck2 = battle.deck2;
			e.cardsInPlay1 = battle.cardsInPlay1;
			e.cardsInPlay2 = battle.cardsInPlay2;
			e.preconDeck1 = battle.deck1;
			e.skillsInPlay1 = battle.skillsInPlay1;
			e.skillsInPlay2 = battle.skillsInPlay2;
			e.sigilsInPlay1 = battle.sigilsInPlay1;
			e.sigilsInPlay2 = battle.sigilsInPlay2;
			e.player1GoesFirst = battle.player1GoesFirst;
			e.shuffleDecks = battle.shuffleDecks;
			e.boardInt = battle.boardInt;
			e.balancingPercentage = MS().heroMenu.balancingPercentage;
			e.roundToStartOn = battle.roundToStartOn;
			e.gameSetupAction = battle.gameSetupAction;

			GC().Bus.Publish(e);
			// GameStartedEvent is published 0.1 seconds after SetupGameEvent, so setup is handled
			// before the game starts.
			LeanTween.delayedCall(0.1f, () =>
			{
				GC().Bus.Publish(new GameStartedEvent());
			});
		});
	}

	/// <summary>
	/// Starts a battle at once, with no versus intro and no balancing percentage. The player names
	/// already on the battle are used as they are.
	/// </summary>
	public void StartCardGameTest(BattleDefinition battle)
	{
		HideMenuSystem();
		// In Roguelike mode, the player's hero is reset to its initial life before the deck is
		// handed to the game.
		if (GC().gameMode == GameMode.Roguelike)
		{
			battle.deck1.hero.SetCurrentLife(battle.deck1.hero.initialLife);
		}
		SetupGameEvent e = new SetupGameEvent();
		e.playerName1 = battle.playerName1;
		e.playerName2 = battle.playerName2;
		e.preconDeck1 = battle.deck1;
		e.preconDeck2 = battle.deck2;
		e.cardsInPlay1 = battle.cardsInPlay1;
		e.cardsInPlay2 = battle.cardsInPlay2;
		e.skillsInPlay1 = battle.skillsInPlay1;
		e.skillsInPlay2 = battle.skillsInPlay2;
		e.sigilsInPlay1 = battle.sigilsInPlay1;
		e.sigilsInPlay2 = battle.sigilsInPlay2;
		e.player1GoesFirst = battle.player1GoesFirst;
		e.shuffleDecks = battle.shuffleDecks;
		e.boardInt = battle.boardInt;
		e.roundToStartOn = battle.roundToStartOn;

		GC().Bus.Publish(e);
		LeanTween.delayedCall(0.1f, () =>
		{
			GC().Bus.Publish(new GameStartedEvent());
		});
	}

	//shows either post mach summary or sends back to main menu
	public void ShowPostMatchSummary(GameExitedEvent gameEvent)
	{
		ShowMenuSystem();
		HideAllMenus();
		if (GC().gameMode == GameMode.Arena)
		{
			arenaMenu.CompleteBattle(gameEvent.p1win, gameEvent.surrendered, gameEvent.lifeDifference);
		}
		//if puzzle game
		else if (GC().gameMode == GameMode.Puzzle)
		{
			if (gameEvent.p1win)
			{
				puzzlesMenu.CompleteCurrentPuzzle();
			}
			puzzlesMenu.ShowMenu();
		}
		//if rogue like
		else if (GC().gameMode == GameMode.Roguelike)
		{
			rogueLikeMenu.rogueLikeMap.BattleCompleted(gameEvent.p1win, gameEvent.heroLife);
		}
		//if tutorial battle
		else if (campaignMenu.battleType == BattleType.Normal && !encounterMenu.battle.IsBattleAvailable())
		{
			ShowCampaignMenu();
			encounterMenu.ShowEncounter(encounterMenu.battle);
		}
		//if player won
		else if (gameEvent.p1win)
		{
			//increase difficulty
			if (!MS().heroMenu.hardMode)
			{
				// A win raises the balance by 5, capped at 25. For example, 22 becomes 27 and is
				// clamped to 25. Hard mode skips the change.
				MS().heroMenu.balancingPercentage += 5;
				if (MS().heroMenu.balancingPercentage > 25)
				{
					MS().heroMenu.balancingPercentage = 25;
				}
			}

			if (campaignMenu.battleType == BattleType.Normal)
			{
				encounterMenu.CompleteEncounter();
				postMatchSummaryMenu.ShowMenu(MS().encounterMenu.battle);

				// localMapMenu may be unset, and the local map redraws its encounter points only
				// when it exists.
				if (campaignMenu.localMapMenu)
				{
					campaignMenu.localMapMenu.RenderEncounterPoints();
				}
			}
			else if (campaignMenu.battleType == BattleType.Job)
			{
				MS().campaignMenu.jobBoardMenu.CompleteJob();
				postMatchSummaryMenu.ShowMenu(MS().campaignMenu.jobBoardMenu.currentJob);
			}
		}
		//if player lost
		else
		{
			//decrease difficulty
			if (!MS().heroMenu.hardMode)
			{
				// A loss lowers the balance by 10, floored at -25. For example, -20 becomes -30
				// and is clamped to -25. Progress is saved on this path before the campaign menu
				// is shown.
				MS().heroMenu.balancingPercentage -= 10;
				if (MS().heroMenu.balancingPercentage < -25)
				{
					MS().heroMenu.balancingPercentage = -25;
				}
			}
			MS().heroMenu.SaveHeroProgress();
			ShowCampaignMenu();
			if (campaignMenu.battleType == BattleType.Normal)
			{
				campaignMenu.questMenu.ShowQuestPanel();
			}
			else if (campaignMenu.battleType == BattleType.Job)
			{
				// A lost job battle replaces the job board with newly generated jobs.
				campaignMenu.jobBoardMenu.GenerateNewJobs();
			}
		}
	}

	public void ShowPostMatchCutscene()
	{
		postMatchSummaryMenu.HideMenu();
		ShowCampaignMenu();
		encounterMenu.ShowPostMatchCutScene();
	}

	/// <summary>
	/// With a recorded total level of 0, the campaign is blocked: a notification is published and
	/// the hero menu opens unless it is already active in the hierarchy. Otherwise the level-up
	/// reminder shows whenever the level earned from XP is higher than the recorded level.
	/// </summary>
	public void ShowCampaignMenu()
	{
		if (MS().heroMenu.GetRecordedHeroTotalLevel() == 0)
		{
			GC().Bus.Publish(new NotificationShownEvent("Please choose a class to level up before continuing."));
			if(!heroMenu.gameObject.activeInHierarchy){
				ShowHeroMenu();
			}
		}
		else
		{
			heroMenu.HideMenu();
			campaignMenu.ShowMenu();
			levelUpReminder.SetActive(heroMenu.GetTotalLevelFromXP() > heroMenu.GetRecordedHeroTotalLevel());
		}
	}

	public void ShowHeroMenu()
	{
		campaignMenu.HideMenu();
		heroMenu.ShowHeroMenu();
	}

	public void ShowDeckBuilder()
	{
		campaignMenu.HideMenu();
		heroMenu.ShowDeckBuilder(); 
		levelUpReminder.SetActive(heroMenu.GetTotalLevelFromXP() > heroMenu.GetRecordedHeroTotalLevel());
	}

	/// <summary>
	/// Adds every quest that is not yet available. The Contains check keeps the available list free
	/// of duplicates when this is called repeatedly.
	/// </summary>
	public void OpenAllQuests()
	{
		foreach (QuestDefinition questDefinition in MS().campaignMenu.questMenu.allQuests)
		{
			if (!MS().campaignMenu.questMenu.availableQuests.Contains(questDefinition))
			{
				MS().campaignMenu.questMenu.availableQuests.Add(questDefinition);
			}
		}
	}

	/// <summary>
	/// Adds the reward cards of every battle in every quest. Calling it again adds the same cards
	/// again, because nothing here checks for cards already owned.
	/// </summary>
	public void GetAllRewards()
	{
		foreach (QuestDefinition questDefinition in MS().campaignMenu.questMenu.allQuests)
		{
			foreach (BattleDefinition battle in questDefinition.battles)
			{
				MS().heroMenu.AddCards(battle.cardsRewarded, false);
			}
		}
	}

	/// <summary>
	/// Deletes all saved PlayerPrefs and reloads the current scene, so every menu starts again from
	/// empty saved data.
	/// </summary>
	public void ResetMemory()
	{
		PlayerPrefs.DeleteAll();
		Application.LoadLevel(Application.loadedLevel);
	}

	public void AddGold(int amount)
	{
		// Gold is added only in Roguelike and Campaign modes. Other modes ignore the call.
		if (GC().gameMode == GameMode.Roguelike)
		{
			MS().rogueLikeMenu.rogueLikeDeckMenu.AddGold(amount);
		}
		else if (GC().gameMode == GameMode.Campaign)
		{
			MS().heroMenu.AddGold(amount);
		}
	}

	//ui

	public void ShowEarlyAccessScreen()
	{
		earlyAcessScreen.SetActive(true);
	}

	/// <summary>
	/// Opens the URL stored under the "DiscordURL" localization key, or the default link if that
	/// key has no translation.
	/// </summary>
	public void DiscordServer()
	{
		Application.OpenURL(GetLocalizedString("DiscordURL", "https://discord.gg/example"));
	}

	/// <summary>
	/// The store page address is built from the application identifier.
	/// </summary>
	public void AppStorePage()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
	}

	/// <summary>
	/// languageInt must follow the order of SupportedLanguages, because the enum name is used as
	/// the language name. An int outside the enum becomes its number as a string.
	/// </summary>
	public void SetLanguage(int languageInt)
	{
		I2.Loc.LocalizationManager.CurrentLanguage = ((SupportedLanguages)languageInt).ToString();
	}

	/// <summary>
	/// With no default given, the key itself is the fallback. A translation that is missing, empty
	/// or equal to the key returns the default, so GetLocalizedString("Max Life") with no entry
	/// returns "Max Life". Only found translations have a literal backslash-n turned into a line
	/// break.
	/// </summary>
	public string GetLocalizedString(string stringToLocalize, string defaultString = null)
	{
		if (defaultString == null)
		{
			defaultString = stringToLocalize;
		}
		//get string from csv using id
		string localizedString = I2.Loc.LocalizationManager.GetTranslation(stringToLocalize);
		if (localizedString == stringToLocalize || localizedString == null || localizedString == "")
		{
			return defaultString;
		}

		localizedString = localizedString.Replace("\\n", "\n");

		return localizedString;
	}

	//This tests all of the IDs in the game
	public void TestCards()
	{
		Debug.Log("Test Mode Enabled: Performing uniqueID checks");
		//Check every card to see if it is in a card list

		//Make sure every card battled and from precons are in the player card list
		foreach (PreconDeck deck in heroMenu.warriorCardChoices)
		{
			foreach (Card card in deck.startingCards)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
			foreach (Card card in deck.choiceOfCards1)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
			foreach (Card card in deck.choiceOfCards2)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
		}

		foreach (PreconDeck deck in heroMenu.mageCardChoices)
		{
			foreach (Card card in deck.startingCards)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
			foreach (Card card in deck.choiceOfCards1)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
			foreach (Card card in deck.choiceOfCards2)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
		}

		foreach (PreconDeck deck in heroMenu.rogueCardChoices)
		{
			foreach (Card card in deck.startingCards)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
			foreach (Card card in deck.choiceOfCards1)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
			foreach (Card card in deck.choiceOfCards2)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
		}

		foreach (PreconDeck deck in heroMenu.priestCardChoices)
		{
			foreach (Card card in deck.startingCards)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
			foreach (Card card in deck.choiceOfCards1)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
			foreach (Card card in deck.choiceOfCards2)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
		}

		foreach (PreconDeck deck in heroMenu.necromancerCardChoices)
		{
			foreach (Card card in deck.startingCards)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
			foreach (Card card in deck.choiceOfCards1)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
			foreach (Card card in deck.choiceOfCards2)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
		}

		foreach (PreconDeck deck in heroMenu.ninjaCardChoices)
		{
			foreach (Card card in deck.startingCards)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
			foreach (Card card in deck.choiceOfCards1)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
			foreach (Card card in deck.choiceOfCards2)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
		}

		foreach (PreconDeck deck in heroMenu.monkCardChoices)
		{
			foreach (Card card in deck.startingCards)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
			foreach (Card card in deck.choiceOfCards1)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
			foreach (Card card in deck.choiceOfCards2)
			{
				if (heroMenu.GetCardByID(card.uniqueID) == null)
				{
					Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
				}
			}
		}

		//Make sure every reward card from every quest is in the all cards list
		foreach (QuestDefinition quest in campaignMenu.questMenu.allQuests)
		{
			foreach (BattleDefinition battle in quest.battles)
			{
				foreach (Card card in battle.cardsRewarded)
				{
					if (heroMenu.GetCardByID(card.uniqueID) == null)
					{
						Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
					}
				}
			}
		}

		//Make sure every crafting recipe output from every quest is in the all cards list
		foreach (QuestDefinition quest in campaignMenu.questMenu.allQuests)
		{
			foreach (BattleDefinition battle in quest.battles)
			{
				foreach (CraftingRecipe recipe in battle.craftingRecipes)
				{
					if (heroMenu.GetCardByID(recipe.cardOut.uniqueID) == null)
					{
						Debug.LogError("Card not in all cards list: " + recipe.cardOut.uniqueID + " " + recipe.cardOut.name);
					}
				}
			}
		}

		//Make sure every shop card in every location is in the all cards list
		foreach (LocationID locationId in System.Enum.GetValues(typeof(LocationID)))
		{
			// The check looks up a map location for every LocationID value and assumes each lookup
			// returns one. Locations without a local map prefab have no shops to check.
			MapLocation mapLocation = campaignMenu.worldMapControl.GetMapLocationByID(locationId);
			if (mapLocation.localMapMenuPrefab != null)
			{
				foreach (ShopDefinition shop in mapLocation.localMapMenuPrefab.shops)
				{
					foreach (Card card in shop.cardsOnSale)
					{
						if (heroMenu.GetCardByID(card.uniqueID) == null)
						{
							Debug.LogError("Card not in all cards list: " + card.uniqueID + " " + card.name);
						}
					}
				}
			}
		}

		//if any cards share an id, print a warning
		List<Card> allCards = new List<Card>();

		// The player card list is added without deduplication. Opponent cards below are added only
		// if the same object is not already present, so only distinct objects sharing an ID are
		// reported.
		allCards.AddRange(heroMenu.allPlayerCardsDeck.startingCards);

		foreach (QuestDefinition quest in campaignMenu.questMenu.allQuests)
		{
			foreach (BattleDefinition battle in quest.battles)
			{
				Card hero = battle.deck2.hero;
				if (!allCards.Contains(hero))
				{
					allCards.Add(hero);
				}
				foreach (Card card in battle.deck2.startingCards)
				{
					if (!allCards.Contains(card))
					{
						allCards.Add(card);
					}
				}
				foreach (Card card in battle.cardsInPlay2)
				{
					if (!allCards.Contains(card))
					{
						allCards.Add(card);
					}
				}
				foreach (Card card in battle.sigilsInPlay2)
				{
					if (!allCards.Contains(card))
					{
						allCards.Add(card);
					}
				}
				foreach (Card card in battle.skillsInPlay2)
				{
					if (!allCards.Contains(card))
					{
						allCards.Add(card);
					}
				}
				foreach (Card card in battle.cardsInPlay1)
				{
					if (!allCards.Contains(card))
					{
						allCards.Add(card);
					}
				}
			}
		}
		// Each pair is compared in both orders, so two cards sharing an ID are reported twice.
		foreach (Card card1 in allCards)
		{
			foreach (Card card2 in allCards)
			{
				if (card1.uniqueID == card2.uniqueID && card1 != card2)
				{
					Debug.LogError("Duplicate Card ID found: " + card1.name + " " + card1.uniqueID + " " + card2.name);
				}
			}
		}

		foreach (Card card in allCards)
		{
			// Because the default is null, a missing translation comes back as the key itself, and
			// equality with the key detects an unlocalized name.
			if (GetLocalizedString(card.uniqueID + "CardName") == card.uniqueID + "CardName" || GetLocalizedString(card.uniqueID + "CardName") == "" || GetLocalizedString(card.uniqueID + "CardName") == null)
			{
				Debug.LogError("Non Localized Card ID found: " + card.name + " " + card.uniqueID);
			}
		}

		//Only do this test if english, it was causing me testing issues
		if (optionsMenu.languageDropdown.value == 0)
		{
			//make sure that all cards have names that are the same as the localized name
			foreach (Card card in allCards)
			{
				if (card.cardNames[0] != GetLocalizedString(card.uniqueID + "CardName"))
				{
					Debug.LogError("Incorrect Card Name found: " + card.name + " " + card.uniqueID + " " + card.cardNames[0] + " != " + GetLocalizedString(card.uniqueID + "CardName"));
				}
				else if (card.cardDescriptions.Count == 0)
				{
					// A card with no descriptions should have no description translation. Passing
					// the key as the default makes a missing entry return the key, so any other
					// result means an unexpected translation exists.
					if (GetLocalizedString(card.uniqueID + "CardDescription", card.uniqueID + "CardDescription") != card.uniqueID + "CardDescription")
					{
						Debug.LogError("Missing Card Description found: " + card.name + " " + card.uniqueID + " - " + GetLocalizedString(card.uniqueID + "CardDescription", card.uniqueID + "CardDescription"));
					}
				}
				else if (card.cardDescriptions.Count > 0 && card.cardDescriptions[0].Replace("\\n", "\n") != GetLocalizedString(card.uniqueID + "CardDescription"))
				{
					Debug.LogError("Incorrect Card Description found: " + card.name + " " + card.uniqueID + " " + card.cardDescriptions[0] + " != " + GetLocalizedString(card.uniqueID + "CardDescription"));
				}
			}
		}

		//Make sure that all incut and outcut are localized
		foreach (QuestDefinition quest in campaignMenu.questMenu.allQuests)
		{
			foreach (BattleDefinition battle in quest.battles)
			{
				foreach (string dialogue in battle.preMatchCutScenePrefab.dialogue)
				{
					// Keys are the battle ID, "BattleInCut" and the line's 1-based index; for
					// example, the second line uses suffix 2. IndexOf returns the first match, so
					// identical repeated lines are all checked against the first line's key.
					if (GetLocalizedString(battle.battleID + "BattleInCut" + (battle.preMatchCutScenePrefab.dialogue.IndexOf(dialogue) + 1).ToString()) == (battle.battleID + "BattleInCut" + (battle.preMatchCutScenePrefab.dialogue.IndexOf(dialogue) + 1).ToString()))
					{
						Debug.LogError("Missing InCut found: " + battle.GetBattleName() + " " + GetLocalizedString(battle.battleID + "BattleInCut" + (battle.preMatchCutScenePrefab.dialogue.IndexOf(dialogue) + 1).ToString()) + " != " + dialogue);
					}
				}

				// Only the post-match cutscene is checked for null; every battle is expected to
				// have a pre-match cutscene.
				if (battle.postMatchCutScenePrefab != null)
				{
					foreach (string dialogue in battle.postMatchCutScenePrefab.dialogue)
					{
						if (GetLocalizedString(battle.battleID + "BattleOutCut" + (battle.postMatchCutScenePrefab.dialogue.IndexOf(dialogue) + 1).ToString()) == (battle.battleID + "BattleOutCut" + (battle.postMatchCutScenePrefab.dialogue.IndexOf(dialogue) + 1).ToString()))
						{
							Debug.LogError("Missing OutCut found: " + battle.GetBattleName() + " " + GetLocalizedString(battle.battleID + "BattleOutCut" + (battle.postMatchCutScenePrefab.dialogue.IndexOf(dialogue) + 1).ToString()) + " != " + dialogue);
						}
					}
				}
			}
		}
	}
}
