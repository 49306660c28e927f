// Stands in for the missing main scene's content: hero levels, campaign, job board, arena,
// puzzle, roguelike and the I2 language sheet. See Content.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static partial class Content
{
    const string BaseStarter = "Creature Recruit*3,Creature Caleb*2,Creature Wolf*2,Spell Minor Life Potion*2,Skill Recuperate";

    /// <summary>What level 1 of each class adds to the base starter, in HeroClass order.</summary>
    static readonly string[] ClassStarters =
    {
        "Creature Shieldbearer*2,Weapon Quarter Staff*2,Creature Brute,Skill Power Strike",
        "Spell Firebolt*2,Spell Fireball,Weapon Quarter Staff,Skill Flame Lash",
        "Sigil Mending*2,Creature Shieldbearer*2,Weapon Quarter Staff,Skill Iron Skin",
        "Weapon Short Bow*2,Spell Insight,Creature Bandit*2,Skill Focus",
        "Artifact Bone Totem*2,Sigil Decay,Weapon Quarter Staff,Skill Call Wolf",
        "Weapon Quarter Staff*2,Equipment Buckler*2,Spell Insight,Skill Iron Skin",
        "Weapon Short Bow,Spell Firebolt*2,Creature Bandit*2,Skill Power Strike",
    };

    static void FillHero(MenuSystem ms)
    {
        var hm = ms.heroMenu;
        hm.allPlayerCardsDeck = Deck("AllPlayerCards", null, "");
        hm.allPlayerCardsDeck.startingCards = PlayerCards();
        for (int i = hm.avatarSprites.Count; i < 4; i++) hm.avatarSprites.Add(Blank("Avatar" + (i + 1)));

        // One deck per class level up to the maximum of 8: level 1 gives a starter deck, later
        // levels one card and a choice of two, taken in turn from the non-skill cards.
        var classLists = new[] { hm.warriorCardChoices, hm.mageCardChoices, hm.priestCardChoices, hm.rogueCardChoices,
            hm.necromancerCardChoices, hm.monkCardChoices, hm.ninjaCardChoices };
        var popup = hm.maxClassPopupMenu;
        var popupLists = new[] { popup.warriorCards, popup.mageCards, popup.priestCards, popup.rogueCards,
            popup.necromancerCards, popup.monkCards, popup.ninjaCards };
        var pool = PlayerCards().Where(c => !(c is Skill) && c.rogueLikeCardLevel < 3).ToList();
        for (int k = 0; k < classLists.Length; k++)
        {
            var cls = ((HeroClass)k).ToString();
            classLists[k].Clear();
            classLists[k].Add(Deck(cls + "Level1", null, BaseStarter + "," + ClassStarters[k],
                "Spell Fireball,Spell Insight", "Equipment Buckler,Sigil Embers"));
            for (int level = 2; level <= 8; level++)
            {
                var d = Deck(cls + "Level" + level, null, "");
                d.startingCards.Add(pool[(k + level) % pool.Count]);
                d.choiceOfCards1.Add(pool[(k + 2 * level) % pool.Count]);
                d.choiceOfCards1.Add(pool[(k + 2 * level + 1) % pool.Count]);
                classLists[k].Add(d);
            }
            popupLists[k].Clear();
            popupLists[k].AddRange(Cards(ClassStarters[k]).Distinct().Take(3));
        }

        // The deck builder hands its own PreconDeck to the battles; its hero is the player's.
        var heroDeck = hm.deckBuilder.GetComponent<PreconDeck>();
        if (!heroDeck) heroDeck = hm.deckBuilder.gameObject.AddComponent<PreconDeck>();
        heroDeck.deckName = "Hero Deck";
        heroDeck.hero = (Hero)C("Hero Player");
    }

    static void FillCampaign(MenuSystem ms)
    {
        var cm = ms.campaignMenu;
        var qm = cm.questMenu;

        ms.introCutScenePrefab = Cutscene("IntroCutScene", "intro",
            "Demons stir beyond the mountains and the old wards are failing.",
            "You set out from Port Haven to find the inn where the wardens gather.");

        var roadBandits = QuestBattle("roadbandits", "Road Bandits", Deck("BanditDeck", (Hero)C("Hero Bandit Chief"),
                "Creature Bandit*8,Weapon Quarter Staff*2,Spell Minor Life Potion*2"),
            100, 20, "Spell Fireball", 1,
            "Bandits block the coast road out of Port Haven.", "The road is clear and the bandits scattered.",
            new[] { "Hand over your purse traveller!", "Not today." }, new[] { "The chief flees into the hills." });
        var wolfPack = QuestBattle("wolfpack", "The Wolf Pack", Deck("WolfDeck", (Hero)C("Hero Alpha Wolf"),
                "Creature Wolf*6,Creature Bandit*4"),
            150, 30, "Weapon Short Bow", 1,
            "Wolves hunt along the forest edge.", "The pack has been driven off.",
            new[] { "Howls echo between the trees." }, new[] { "The inn's lights are in sight at last." });
        wolfPack.skillsInPlay2 = Cards("Skill Iron Skin");
        var sewerSwamp = QuestBattle("sewerswamp", "Sewer Swamp", Deck("RatDeck", (Hero)C("Hero Rat King"),
                "Creature Brute*4,Creature Shieldbearer*4,Creature Bandit*4,Spell Fireball*2"),
            200, 50, "Weapon Longsword", 2,
            "The road to the inn runs through the sewer swamp.", "The Rat King has fallen.",
            new[] { "Something large moves beneath the water." }, new string[0]);
        sewerSwamp.skillsInPlay2 = Cards("Skill Power Strike,Skill Iron Skin");
        var innBrawl = QuestBattle("innbrawl", "Inn Brawl", Deck("OgreDeck", (Hero)C("Hero Ogre Bouncer"),
                "Creature Brute*4,Creature Wolf*4,Creature Bandit*4"),
            60, 15, "Equipment Buckler", 1,
            "The bouncer of the harbour tavern wants a fight.", "The bouncer buys you a drink.",
            new[] { "You look like trouble." }, new string[0]);

        var recipe = New<CraftingRecipe>("RecipeVeteranRecruit");
        recipe.cardsIn = Cards("Creature Recruit*2");
        recipe.cardOut = C("Creature Veteran");
        roadBandits.craftingRecipes.Add(recipe);
        cm.craftingMenu.allRecipes.Add(recipe);

        var sideQuest = Quest("harbourtavern", "The Harbour Tavern", false, innBrawl);
        roadBandits.questsUnlocked.Add(sideQuest);
        qm.allQuests.Clear();
        qm.allQuests.Add(Quest("journeytotheinn", "Journey to the Inn", true, roadBandits, wolfPack, sewerSwamp));
        qm.allQuests.Add(sideQuest);
        qm.hiddenQuest = Quest("hidden", "Hidden", false);

        ms.iAPUnlockMenu.lastBattleOfChapter = wolfPack;
        ms.iAPUnlockMenu.lastBattleBeforeIAP = sewerSwamp;

        var shop = New<ShopDefinition>("PortHavenShop");
        shop.shopUniqueID = "porthavenshop";
        shop.shopNames = L("Harbour Trader");
        shop.shopKeeperSprite = Blank("ShopKeeper");
        shop.shopKeeperPhrases = L("Fine wares for brave heroes!");
        shop.cardsOnSale = Cards("Spell Minor Life Potion,Sigil Embers,Spell Insight,Creature Shieldbearer,Equipment Buckler");
        shop.pricesOfCards = L(15, 25, 30, 40, 50);

        // The local map prefab: points are children of its root, so the player copied in at the
        // entry point walks between them.
        var map = New<LocalMapMenu>("PortHavenMap");
        var mt = map.transform;
        map.mapImage = New<Image>("MapImage", mt);
        map.mapImage.gameObject.AddComponent<LocalMapClick>();
        map.pathSpriteRenderer = New<SpriteRenderer>("Path", mt);
        map.pathSpriteRenderer.sprite = Blank("Path");
        var walker = New<PolyNav.PolyNavAgent>("MapPlayer");
        walker.maxSpeed = 20f;
        map.playerPrefab = walker.gameObject;
        map.mapEntryPoint = Point(mt, "Entry", -4, -2);
        map.mapExitPoint = Point(mt, "Exit", 4, -2);
        map.encounters = L(roadBandits, wolfPack, sewerSwamp, innBrawl);
        map.encounterPoints = L(Point(mt, "Encounter1", -3, 0), Point(mt, "Encounter2", -1, 1),
            Point(mt, "Encounter3", 1, -1), Point(mt, "Encounter4", 3, 0));
        map.shops = L(shop);
        map.shopPoints = L(Point(mt, "Shop", 0, 2));
        map.craftingSpots = L(Point(mt, "CraftingSpot", 2, 2));
        map.jobBoardPoint = Point(mt, "JobBoard", -2, 2);
        map.sideQuestSprite = Blank("SideQuest");

        // The world map finds its locations among the children of its location panel.
        var panel = cm.worldMapControl.locationPanel;
        var loc = panel.GetComponentInChildren<MapLocation>(true);
        if (!loc)
        {
            var go = new GameObject("PortHaven", typeof(RectTransform));
            go.transform.SetParent(panel, false);
            go.AddComponent<Image>();
            loc = go.AddComponent<MapLocation>();
        }
        loc.locationID = LocationID.PortHaven;
        loc.locationNames = L("Port Haven");
        loc.locationDescriptions = L("A busy harbour town where every journey begins.");
        loc.localMapMenuPrefab = map;
        map.mapLocation = loc;

        // Only the debugging map generator reads this database.
        var database = UnityEngine.Object.FindObjectOfType<TempMapDatabase>();
        if (database)
        {
            var config = ScriptableObject.CreateInstance<MapConfig>();
            config.areaId = "porthaven";
            config.fullBg = Blank("PortHavenBg");
            config.pathImage = map.pathSpriteRenderer.sprite;
            config.mapEntry = new MapDoor { localPost = map.mapEntryPoint.localPosition };
            config.mapExit = new MapDoor { localPost = map.mapExitPoint.localPosition };
            database.mapDatabase = L(config);
        }
    }

    static BattleDefinition QuestBattle(string id, string name, PreconDeck enemy, int xp, int gold, string rewards, int level,
        string intro, string outro, string[] inCut, string[] outCut)
    {
        var b = Battle(id, name, enemy, xp, gold, rewards, level);
        b.preMatchSummaries.Add(intro);
        b.postMatchSummaries.Add(outro);
        Term(id + "BattleIntroSummary", intro);
        Term(id + "BattleOutroSummary", outro);
        b.preMatchCutScenePrefab = Cutscene(id + "InCut", id + "BattleInCut", inCut);
        if (outCut.Length > 0) b.postMatchCutScenePrefab = Cutscene(id + "OutCut", id + "BattleOutCut", outCut);
        // EncounterMenu loads the cutscenes from "BattleCutscenes/<battle> 1".
        Resources.Register("BattleCutscenes/" + b.name + " 1", b.gameObject);
        return b;
    }

    static QuestDefinition Quest(string id, string name, bool main, params BattleDefinition[] battles)
    {
        var q = New<QuestDefinition>(id);
        q.questID = id;
        q.questNames.Add(name);
        q.mainQuestLine = main;
        q.battles.AddRange(battles);
        return q;
    }

    static void FillJobBoard(MenuSystem ms)
    {
        var jb = ms.campaignMenu.jobBoardMenu;
        jb.battles.Clear();
        for (int i = 1; i <= 5; i++)
        {
            // A nameless hero makes the board draw new jobs when it is first shown.
            jb.battles.Add(Battle("job" + i, "Job " + i, Deck("JobDeck" + i, He("Hero Job" + i, "", 20), "")));
        }
        jb.enemyNames = L("Grim Rook", "Mad Marla", "Old Tusk", "Silent Vex");
        jb.enemySprites = L(Blank("Enemy1"), Blank("Enemy2"), Blank("Enemy3"));
        jb.rewardCards = Cards("Weapon Longsword,Creature Drake,Creature Golem");
    }

    static void FillArenaAndPuzzle(MenuSystem ms)
    {
        var am = ms.arenaMenu;
        am.allArenaCardsDeck = Deck("ArenaPool", null, "");
        am.allArenaCardsDeck.startingCards = PlayerCards().Where(c => c.rogueLikeCardLevel < 3).ToList();
        am.battle = Battle("arena0", "Champion's Arena", Deck("ArenaRivalDeck", He("Hero Arena Rival", "Arena Rival", 40), ""));
        am.battle.deck1 = Deck("ArenaDeck", He("Hero Arena Champion", "Arena Champion", 40), "");
        am.myDeck = am.battle.deck1;
        am.instructions = L("Pick one of three cards until your deck holds 27 cards and 3 skills. Three losses end the run.");

        // Three Firebolts finish the dummy in the first turn.
        var puzzle = Battle("puzzle1", "Three Sparks", Deck("PuzzleFoeDeck", He("Hero Puzzle Foe", "Straw Dummy", 4), "Creature Recruit*5"));
        puzzle.deck1 = Deck("PuzzleDeck", He("Hero Puzzle Adept", "Adept", 10), "Spell Firebolt*6");
        puzzle.cardsInPlay2 = Cards("Creature Shieldbearer");
        puzzle.shuffleDecks = false;
        puzzle.roundToStartOn = 2;
        puzzle.preMatchSummaries.Add("Defeat the Straw Dummy in your first turn. Its Shieldbearer guards it from attacks.");
        ms.puzzlesMenu.allPuzzles.Clear();
        ms.puzzlesMenu.allPuzzles.Add(puzzle);
    }

    static void FillRogueLike(MenuSystem ms)
    {
        var rl = ms.rogueLikeMenu;
        var dm = rl.rogueLikeDeckMenu;
        dm.allRogueLikeCardsDeck = Deck("GauntletPool", null, "");
        dm.allRogueLikeCardsDeck.startingCards = cards.Values.Where(c => !(c is Hero) && c.collectible && c != C("Service Removal")).ToList();
        dm.myDeck = Deck("GauntletHeroDeck", He("Hero Gauntlet", "Gauntlet Hero", 60), "");
        dm.defaultPlayerStartingCards = Cards("Creature Recruit*3,Creature Wolf*2,Spell Minor Life Potion*2,Spell Fireball");
        dm.rogueLikeClassesStartingDecks.Clear();
        for (int k = 0; k < ClassStarters.Length; k++)
        {
            var d = Deck(((HeroClass)k).ToString(), null, ClassStarters[k]);
            d.descriptions = L("Starts with " + string.Join(" and ", Cards(ClassStarters[k]).Select(c => c.cardNames[0]).Distinct()) + ".");
            dm.rogueLikeClassesStartingDecks.Add(d);
        }

        var map = rl.rogueLikeMap;
        map.battle = Battle("gauntlet", "Gauntlet", Deck("GauntletFoeDeck", null, ""));
        map.enemyCommonCards = Cards("Creature Bandit,Creature Wolf,Creature Recruit,Spell Firebolt,Creature Caleb");
        map.rogueLikeEnemyStartingDecks = L(Deck("Bandit Gang", null, "Creature Bandit*4,Weapon Quarter Staff,Skill Power Strike"),
            Deck("Wolf Pack", null, "Creature Wolf*4,Creature Brute"));
        map.rogueLikeBossStartingDecks = L(Deck("Ogre Warlord", He("Hero Gauntlet Boss", "Ogre Warlord", 45),
            "Creature Brute*4,Creature Knight*2,Skill Iron Skin", "Creature Shieldbearer", "Sigil Decay"));
        // The enemy hero of ordinary battles is the hero found under the map.
        if (!map.GetComponentInChildren<Hero>(true)) He("Hero Gauntlet Foe", "Gauntlet Foe", 20, map.transform);
        for (int i = map.mapBackgrounds.Count; i < 4; i++) map.mapBackgrounds.Add(Blank("MapBackground" + i));

        var shop = rl.rogueLikeShopMenu;
        shop.shop = New<ShopDefinition>("GauntletShop");
        shop.shop.shopUniqueID = "gauntletshop";
        shop.shop.shopNames = L("Wandering Merchant");
        shop.shop.shopKeeperPhrases = L("Gold for power. A fair trade.");
        shop.removalServiceCard = C("Service Removal");
        shop.removalServicePrice = 50;
        shop.sigilPrice = 40;
        shop.level1CardPrice = 50;
        shop.level2CardPrice = 90;

        var ev = rl.rogueLikeEventMenu;
        var resting = Event<RogueLikeEventStepResting>("resting", "A Quiet Glade", "A quiet glade invites you to rest.",
            "Sleep", "Train", "Search the ruins");
        var gold = Event<RogueLikeEventStepUnluckyGold>("unluckygold", "Cursed Gold", "A chest of gold glints with a dark sheen.",
            "Take it all", "Take a handful", "Take a coin");
        var witch = Event<RogueLikeEventStepWitchesSpell>("witchesspell", "The Witch", "A witch offers you her spells.",
            "Accept her gift", "Pay in blood", "Trade a card", "Leave");
        var deal = Event<RogueLikeEventStepDevilDeal>("devildeal", "Devil's Deal", "A devil offers to improve a card for some of your life.",
            "Accept", "Refuse");
        resting.curseCards = gold.curseCards = witch.curseCards = Cards("Curse Dread");
        ev.allRandomEvents = new RogueLikeEventStep[] { resting, gold, witch, deal }.Select(s => s.GetComponent<RogueLikeEvent>()).ToList();
        ev.lootEvent = Event<RogueLikeEventStepLootTreasure>("loottreasure", "Treasure", "You find a treasure chest.",
            "Open it", "Leave it").GetComponent<RogueLikeEvent>();
    }

    static S Event<S>(string id, string name, string intro, params string[] choices) where S : RogueLikeEventStep
    {
        var ev = New<RogueLikeEvent>(id);
        ev.uniqueID = id;
        ev.eventNames.Add(name);
        ev.introStrings.Add(intro);
        ev.introSprite = Blank(id);
        var step = ev.gameObject.AddComponent<S>();
        step.choiceStrings = L(choices);
        ev.steps.Add(step);
        return step;
    }

    /// <summary>
    /// The sheet I2 reads: Key, then one column per language of SupportedLanguages. Card names and
    /// descriptions match the cards, so the test-mode checks in MenuSystem find them.
    /// </summary>
    static void FillLanguages(MenuSystem ms)
    {
        // Heroes named at run time (the player's, the gauntlet's, the job board's) keep no term,
        // so their own names show.
        var named = ms.campaignMenu.questMenu.allQuests.SelectMany(q => q.battles).Select(b => (Card)b.deck2.hero).ToList();
        foreach (var c in cards.Values.Where(c => !(c is Hero) || named.Contains(c)))
        {
            Term(c.uniqueID + "CardName", c.cardNames[0]);
            if (c.cardDescriptions.Count > 0) Term(c.uniqueID + "CardDescription", c.cardDescriptions[0]);
        }
        Term("Encounter", "Encounter", "遭遇", "遭遇");
        Term("Aftermath", "Aftermath", "战后", "戰後");
        Term("Battle", "Battle", "战斗", "戰鬥");
        Term("Warrior", "Warrior", "战士", "戰士");
        Term("Human", "Human", "人类", "人類");
        Term("Melee", "Melee", "近战", "近戰");
        Term("Ranged", "Ranged", "远程", "遠程");
        Term("PortHavenLocationName", "Port Haven", "港湾镇", "港灣鎮");

        var languages = Enum.GetNames(typeof(SupportedLanguages));
        var sheet = new StringBuilder("Key," + string.Join(",", languages) + "\n");
        foreach (var t in terms)
            sheet.Append(string.Join(",", Enumerable.Range(0, languages.Length + 1).Select(i => i < t.Length ? t[i] : ""))).Append('\n');
        Resources.Register("I2Languages", new TextAsset(sheet.ToString()));
    }
}
