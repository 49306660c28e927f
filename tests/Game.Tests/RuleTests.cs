// The rules the jobs rest on, each group of related cases in one test, through the game's own code
// in a battle set up from the puzzle's battle (its decks changed as each case needs).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : World
{
    List<Card> Cards(params string[] ids) => ids.Select(id => Hero.GetCardByID(id)).ToList();

    /// <summary>The puzzle's battle, arranged by the test, started from the puzzles menu.</summary>
    BattleDefinition Battle(Action<BattleDefinition> arrange)
    {
        Start();
        MS.ShowPuzzlesMenu();
        var battle = MS.puzzlesMenu.allPuzzles[0];
        arrange(battle);
        battle.StartBattle();
        RunUntil(() => GC.GetGameState() == GameState.Playing, 10, "the battle");
        return battle;
    }

    [Fact]
    public void Damage_ArmourFirst_CombatDeaths_AndWinCheck()
    {
        Battle(b =>
        {
            b.cardsInPlay1 = Cards("Creature Wolf");    // 2/1
            b.cardsInPlay2 = Cards("Creature Bandit");  // 2/2
        });
        WaitForMyTurn();
        Hero foe = P2.GetHero(), mine = P1.GetHero();
        foe.AddArmor(foe, 3);
        foreach (var bolt in P1.cardsInHand.Take(3).ToList()) Drag(bolt); // three Firebolts of 2
        Assert.Equal(0, foe.GetCurrentArmor());
        Assert.Equal(1, foe.GetCurrentLife()); // 6 damage: 3 to the armour, 3 to the life

        Creature wolf = (Creature)P1.cardsInPlay[0], bandit = (Creature)P2.cardsInPlay[0];
        Drag(wolf, bandit); // the counter kills the wolf, yet its own blow still lands
        Assert.DoesNotContain(wolf, P1.cardsInPlay);
        Assert.DoesNotContain(bandit, P2.cardsInPlay);
        Assert.Contains(wolf, P1.cardsInDiscardPile);

        mine.TakeDamageFrom(foe, 0, DamageType.Fire); // nothing at all
        Assert.Equal(10, mine.GetCurrentLife());
        mine.TakeDamageFrom(foe, 10, DamageType.Fire, null, true);
        foe.TakeDamageFrom(mine, 1, DamageType.Fire, null, true);
        GC.ProcessTriggers();
        Assert.NotNull(Ended);
        Assert.False(Ended.p1win); // both heroes dead: player 1 loses
        NoExceptions();
    }

    [Fact]
    public void Triggers_ResolveFirstInFirstOut()
    {
        Battle(b => b.sigilsInPlay1 = Cards("Sigil Embers", "Sigil Decay"));
        WaitForMyTurn();
        var foe = P2.GetHero();
        var lifeWhenHit = new List<int>();
        GC.Bus.Subscribe<CharacterDamagedEvent>(e => { if (e.defenderCard == foe) lifeWhenHit.Add(foe.GetCurrentLife()); });
        EndTurn();
        RunUntil(() => foe.GetCurrentLife() == 2, 20, "both sigils");
        Assert.Equal(new[] { 3 }, lifeWhenHit); // Embers, inscribed first, resolved before Decay
        NoExceptions();
    }

    [Fact]
    public void Mana_CappedPaidAndRequired()
    {
        Battle(b =>
        {
            b.deck1.startingCards = Cards("Creature Golem", "Creature Golem", "Creature Golem", "Creature Golem", "Creature Golem");
            b.roundToStartOn = 14; // round + 1 would be 15
        });
        WaitForMyTurn();
        Assert.Equal(12, P1.GetResourcesThisTurn());
        var golems = P1.cardsInHand.ToList();
        Drag(golems[0]);
        Assert.Equal(6, P1.GetResourcesThisTurn());
        Drag(golems[1]);
        Assert.Equal(0, P1.GetResourcesThisTurn());
        Assert.False(golems[2].CanBeCastThisTurn());
        Drag(golems[2]); // refused: stays in hand, nothing paid
        Assert.Contains(golems[2], P1.cardsInHand);
        Assert.Equal(2, P1.cardsInPlay.Count);
        Assert.Equal(0, P1.GetResourcesThisTurn());
        EndTurn();
        WaitForMyTurn();
        Assert.Equal(12, P1.GetResourcesThisTurn()); // refilled, not added up
        NoExceptions();
    }

    [Fact]
    public void Ai_CastsItsDearestCreature_ThenGoesForLethal()
    {
        var cast = new List<Card>();
        var attacks = new List<CardTargetedEvent>();
        Battle(b =>
        {
            b.player1GoesFirst = false;
            b.deck1.hero.initialLife = 4;
            b.cardsInPlay1 = Cards("Creature Recruit");  // 1/2: the AI could kill it
            b.cardsInPlay2 = Cards("Creature Knight");   // 4/5: enough for the hero
            b.deck2.startingCards = Cards("Creature Recruit", "Creature Caleb", "Creature Brute", "Creature Recruit");
        });
        GC.Bus.Subscribe<CardCastEvent>(e => cast.Add(e.card));
        GC.Bus.Subscribe<CardTargetedEvent>(e => attacks.Add(e));
        RunUntil(() => Ended != null, 60, "the AI's turn");
        Assert.Equal("Creature Brute", cast.First().uniqueID); // 3 of its 3 mana
        Assert.Single(cast);
        Assert.Equal("Creature Knight", attacks.Single().sourceCard.uniqueID);
        Assert.Same(P1.GetHero(), attacks.Single().targetCard);
        Assert.False(Ended.p1win);
        NoExceptions();
    }

    [Fact]
    public void Save_EncryptedRoundTrip_AndEmptySlot()
    {
        Assert.Null(SaveProgress.CreateFromJSONString(""));
        CreateHero("Ærin 勇者");
        string stored = PlayerPrefs.GetString("save0");
        Assert.DoesNotContain("Ærin", stored);
        Assert.DoesNotContain("heroSavedProgress", stored);
        Assert.Contains("Ærin 勇者", StringUtil.Decrypt(stored));

        Restart();
        CC.sc.LoadSlot(0);
        Assert.Equal("Ærin 勇者", Hero.GetHeroName());
        Assert.Equal(new[] { "journeytotheinn" }, MS.campaignMenu.questMenu.savedProgress.questStringsAvailable);

        CC.sc.LoadSlot(5); // never saved
        Assert.NotNull(CC.sc.saveProgress);
        Assert.Null(Hero.GetHeroName());
        Assert.Equal(0, Hero.GetRecordedHeroTotalLevel());
        Assert.Empty(Hero.deckBuilder.cardsOwned);
        Assert.Single(MS.campaignMenu.questMenu.availableQuests);
        Assert.Equal(5, PlayerPrefs.GetInt("currentSlotNum"));
        Assert.Equal("", PlayerPrefs.GetString("save5"));
        NoExceptions();
    }

    [Fact]
    public void Arena_ThreeLossesEndARun_LeavingMidBattleCounts()
    {
        Start();
        Store.StoreFront.MarkPurchasedForTest(IAPUnlockMenu.productId);
        MS.ShowArenaMenu();
        for (int pick = 0; pick < 30; pick++) MS.arenaMenu.ConfirmSelection();
        void LoseOne(bool leave)
        {
            Ended = null;
            Exited = false;
            MS.arenaMenu.StartBattle();
            RunUntil(() => GC.GetGameState() == GameState.Playing, 10, "the arena battle");
            if (leave)
            {
                Restart();
                Store.StoreFront.MarkPurchasedForTest(IAPUnlockMenu.productId);
                MS.ShowArenaMenu();
                return;
            }
            MS.optionsMenu.Surrender();
            RunUntil(() => Exited, 10, "the game's exit");
        }
        LoseOne(false);
        Assert.Equal(1, MS.arenaMenu.losses);
        Assert.True(MS.arenaMenu.startMatchButton.gameObject.activeSelf);
        LoseOne(true);
        Assert.Equal(2, MS.arenaMenu.losses);
        LoseOne(false);
        Assert.Equal(3, MS.arenaMenu.losses);
        Assert.False(MS.arenaMenu.startMatchButton.gameObject.activeSelf);
        Assert.Contains(Notices, n => n.StartsWith("You have suffered your third loss"));

        MS.arenaMenu.ResetArena();
        MS.confirmDialogueMenu.ConfirmClicked();
        Assert.Equal((0, 0), (MS.arenaMenu.wins, MS.arenaMenu.losses));
        Assert.Empty(MS.arenaMenu.cardsInDeck);
        NoExceptions();
    }

    [Fact]
    public void RogueLike_MapGeneratedToItsRules_AndSavedWhole()
    {
        Start();
        Store.StoreFront.MarkPurchasedForTest(IAPUnlockMenu.productId);
        MS.ShowRogueLikeMenu();
        MS.characterCreationMenu.nameField.text = "Runa";
        MS.characterCreationMenu.Confirm();
        MS.rogueLikeMenu.rogueLikeClassChoiceMenu.ConfirmClass();
        var map = MS.rogueLikeMenu.rogueLikeMap;
        for (int seed = 0; seed < 40; seed++)
        {
            UnityEngine.Random.InitState(seed);
            map.GenerateMap();
            string saved = map.SaveMap();
            CheckMap(MapData.CreateFromJSONString(saved));
            map.LoadMap(saved);
            Assert.Equal(saved, map.SaveMap());
        }

        MS.rogueLikeMenu.ShowMap();
        Run(0.5f);
        map.allButtons.First(b => b.mapPoint != null && b.mapPoint.col == 0).PlayerPressedMapPoint();
        string run = map.SaveMap();
        Restart();
        Store.StoreFront.MarkPurchasedForTest(IAPUnlockMenu.productId);
        MS.ShowRogueLikeMenu();
        Assert.Equal(run, MS.rogueLikeMenu.rogueLikeMap.SaveMap());
        Assert.Equal(0, MS.rogueLikeMenu.rogueLikeMap.playerCurrentPoint.col);
        NoExceptions();
    }

    static void CheckMap(MapData m)
    {
        var points = Enumerable.Range(0, m.cols.Count).Select(i => (i, col: m.cols[i], row: m.rows[i], type: (RogueLikePointType)m.pointTypes[i])).ToList();
        var back = points.ToDictionary(p => p.i, p => Enumerable.Range(0, m.linkedBackPointsInts.Count)
            .Where(k => m.linkedBackPointsInts[k] == p.i).Select(k => points[m.linkedBackPointsLinks[k]]).ToList());
        var column = Enumerable.Range(0, 16).Select(c => points.Where(p => p.col == c).ToList()).ToList();
        int loot = Enumerable.Range(5, 6).Single(c => column[c].All(p => p.type == RogueLikePointType.Loot));

        Assert.InRange(column[0].Count, 2, 4);
        Assert.All(column[0], p => Assert.True(p.type == RogueLikePointType.EasyEncounter && back[p.i].Count == 0));
        var boss = Assert.Single(column[15]);
        Assert.Equal((RogueLikePointType.BossEncounter, 3), (boss.type, boss.row));
        Assert.Equal(column[14].Select(p => p.i).OrderBy(i => i), back[boss.i].Select(p => p.i).OrderBy(i => i));
        foreach (int c in new[] { 1, 14, loot }) // camps (first season) and loot mirror the column before
            Assert.All(column[c], p => Assert.True(back[p.i].Single().row == p.row && column[c].Count == column[c - 1].Count));
        Assert.DoesNotContain(column[13], p => p.type == RogueLikePointType.CampSite);
        for (int c = 1; c < 16; c++)
        {
            Assert.Equal(column[c].Count, column[c].Select(p => p.row).Distinct().Count());
            Assert.All(column[c], p => Assert.True(back[p.i].Count > 0 && back[p.i].All(q => q.col == c - 1) && p.row >= 0 && p.row < 6));
            if (c != 1 && c != 14 && c != 15 && c != loot)
            {
                Assert.InRange(column[c].Count, 2, 4);
                // behind a shop, camp or medium encounter (its first link) comes an unknown or easy point
                Assert.All(column[c], p => Assert.True(!new[] { RogueLikePointType.Shop, RogueLikePointType.CampSite, RogueLikePointType.MediumEncounter }.Contains(back[p.i][0].type)
                    || p.type == RogueLikePointType.Unknown || p.type == RogueLikePointType.EasyEncounter));
            }
            foreach (var a in column[c]) // links do not cross
                foreach (var b in column[c].Where(b => b.row > a.row))
                    Assert.True(back[a.i].Max(q => q.row) <= back[b.i].Min(q => q.row), $"crossing links in column {c}");
        }
    }
}
