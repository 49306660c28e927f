// The rules the jobs rest on, each group of related cases in one test, through the game's own code
// in a battle set up from the puzzle's battle (its decks changed, and card templates made with the
// game's own abilities, as each case needs).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : World
{
    List<Card> Cards(params string[] ids) => ids.Select(id => Hero.GetCardByID(id)).ToList();

    /// <summary>A new card template beside the content's, as the scene's content makes them.</summary>
    static C Template<C>(string id, int attack = 0, int life = 0) where C : Card
    {
        var go = new GameObject(id, typeof(RectTransform));
        go.transform.SetParent(MainSceneBuilder.AssetsRoot, false);
        var card = go.AddComponent<C>();
        card.uniqueID = id;
        card.cardNames.Add(id);
        card.sprites.Add(new Sprite());
        if (card is Creature creature) (creature.initialAttack, creature.initialLife) = (attack, life);
        if (card is Weapon weapon) (weapon.initialAttack, weapon.initialDurability, weapon.weaponType) = (attack, life, WeaponType.Axe);
        if (card is Sigil sigil) sigil.initialDuration = 3;
        return card;
    }

    static A With<A>(Card template, TriggerType trigger = TriggerType.None) where A : Ability
    {
        var ability = template.gameObject.AddComponent<A>();
        ability.triggerType = trigger;
        ability.descriptions = new List<string> { "" };
        return ability;
    }

    /// <summary>An effect template, applied to a card by the game's ApplyCardEffect.</summary>
    static E Effect<E>(TriggerType trigger = TriggerType.None) where E : CardEffect
    {
        var go = new GameObject(typeof(E).Name);
        go.transform.SetParent(MainSceneBuilder.AssetsRoot, false);
        var effect = go.AddComponent<E>();
        effect.triggerType = trigger;
        effect.descriptions = new List<string> { "" };
        return effect;
    }

    void ResolveTriggers()
    {
        GC.ProcessTriggers();
        RunUntil(() => !GC.TriggersOnStack(), 20, "triggers");
    }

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
    public void StackedTriggers_EachResolvesForItsOwnCard()
    {
        Battle(b =>
        {
            var cheaper = With<SigilAmplification2>(Template<Sigil>("Sigil Cheaper Spells"));
            cheaper.costModification = -1;
            var echo = With<SigilAmplification1>(Template<Sigil>("Sigil Echo"), TriggerType.CharacterDamagedEvent);
            echo.damageAmount = 1;
            b.sigilsInPlay1 = new List<Card> { cheaper.thisCard(), echo.thisCard() };
            var power = With<SkillSummoningPower>(Template<Skill>("Skill Summoning Power"), TriggerType.CreatureSummonedEvent);
            power.amountToAdd = 1;
            var reinforcement = With<SkillReinforcement>(Template<Skill>("Skill Reinforcement"), TriggerType.CharacterDamagedEvent);
            b.skillsInPlay1 = new List<Card> { power.thisCard(), reinforcement.thisCard() };
            b.cardsInPlay1 = Cards("Creature Wolf", "Creature Bandit");  // 2/1 and 2/2, summoned together
            b.cardsInPlay2 = Cards("Creature Knight", "Creature Golem"); // 4/5 and 6/7
            b.deck1.startingCards = Cards("Spell Inferno", "Spell Firebolt", "Spell Firebolt", "Spell Firebolt");
            b.roundToStartOn = 3;
        });
        WaitForMyTurn();
        Creature wolf = (Creature)P1.cardsInPlay[0], bandit = (Creature)P1.cardsInPlay[1];
        Assert.Equal((3, 3), (wolf.GetCurrentAttack(), bandit.GetCurrentAttack())); // each summon +1
        Assert.All(P1.cardsInHand, c => Assert.Equal(Math.Max(0, c.manaCost - 1), c.GetModifiedManaCost())); // each spell drawn

        Creature knight = (Creature)P2.cardsInPlay[0], golem = (Creature)P2.cardsInPlay[1];
        Drag(P1.cardsInHand.First(c => c.uniqueID == "Spell Inferno")); // 2 to each, and the echo 1 to each
        Assert.Equal((2, 4), (knight.GetCurrentLife(), golem.GetCurrentLife()));

        knight.TakeDamageFrom(wolf, 1, DamageType.Slashing); // two hits by friendly summons before either trigger resolves
        golem.TakeDamageFrom(bandit, 2, DamageType.Slashing);
        ResolveTriggers();
        Assert.Equal(3, P1.GetHero().GetCurrentArmor());
        NoExceptions();
    }

    [Fact]
    public void Removals_LeaveTheCardInNoOtherPlace()
    {
        Battle(b =>
        {
            var robber = Template<Creature>("Creature Grave Robber", 1, 5);
            With<GraveRobber1>(robber, TriggerType.CharacterDamagedEvent);
            b.cardsInPlay1 = new List<Card> { robber };
            b.sigilsInPlay1 = new List<Card> { With<SigilThievingCounter1>(Template<Sigil>("Sigil Thieving"), TriggerType.CharacterDamagedEvent).thisCard() };
            b.cardsInPlay2 = new List<Card>();
        });
        WaitForMyTurn();
        var inHand = P1.cardsInHand[0];
        P1.PutCardIntoDeck(inHand, 0);
        Assert.DoesNotContain(inHand, P1.cardsInHand);
        Assert.Same(inHand, P1.cardsInDeck[0]);

        var staff = (Weapon)P2.CreateCardFromTemplate(Hero.GetCardByID("Weapon Quarter Staff"));
        P2.EquipWeapon(staff);
        var discarded = P2.cardsInHand[0];
        P2.DiscardCard(discarded);
        int deck = P1.cardsInDeck.Count;
        Drag(P1.cardsInPlay[0], P2.GetHero()); // the foe's hero counters with its staff
        Assert.Empty(P2.cardsInDiscardPile); // the grave robber took it out of the game
        Assert.Contains(discarded, P2.cardsRemovedFromGame);
        Assert.Equal(deck + 1, P1.cardsInDeck.Count);
        Assert.Null(P2.currentWeapon); // the staff is stolen into the thief's hand
        Assert.Contains(P1.cardsInHand, c => c.uniqueID == "Weapon Quarter Staff");
        NoExceptions();
    }

    [Fact]
    public void HeroWeaponTriggers_OutlastTheWeaponAndTheDefender()
    {
        Battle(b =>
        {
            b.skillsInPlay1 = new List<Card>
            {
                With<SkillAxeSpecialization1>(Template<Skill>("Skill Axe Specialization"), TriggerType.CharacterDamagedEvent).thisCard(),
                With<SkillSweepingStrikes>(Template<Skill>("Skill Sweeping Strikes"), TriggerType.CharacterDamagedEvent).thisCard(),
            };
            var axe = Template<Weapon>("Weapon Last Axe", 2, 1); // breaks with its first blow
            b.deck1.startingCards = new List<Card> { axe, axe };
            b.deck1.hero.initialLife = 30;
            b.deck2.startingCards = new List<Card>();
            b.cardsInPlay2 = Cards("Creature Recruit", "Creature Brute", "Creature Golem", "Creature Bandit");
        });
        WaitForMyTurn();
        var foes = P2.cardsInPlay.Cast<Creature>().ToList();
        Drag(P1.cardsInHand[0]);
        Drag(P1.GetHero(), foes[1]); // the brute is left at 2: the axe finishes it, so nothing is swept
        Assert.Null(P1.currentWeapon);
        Assert.DoesNotContain(foes[1], P2.cardsInPlay);
        Assert.Equal((2, 7), (foes[0].GetCurrentLife(), foes[2].GetCurrentLife()));

        EndTurn();
        WaitForMyTurn();
        Drag(P1.cardsInHand[0]);
        Drag(P1.GetHero(), foes[2]); // the golem survives: half the blow to each side
        Assert.Equal((1, 5, 1), (foes[0].GetCurrentLife(), foes[2].GetCurrentLife(), foes[3].GetCurrentLife()));
        NoExceptions();
    }

    [Fact]
    public void Abilities_KeepToTheirOwnTargetsAndCounts()
    {
        Battle(b =>
        {
            var guard = Hero.GetCardByID("Creature Shieldbearer").GetComponent<ApplyCardEffectToSelf>().cardEffect;
            var armour = With<ApplyCardEffectsToHeroAndAddArmor>(Template<Spell>("Spell Blessed Armour"));
            armour.cardEffects = new List<CardEffect> { guard, guard };
            armour.armorToAdd = 3;
            var purge = With<DrawCardsAndDiscard>(Template<Spell>("Spell Purge"));
            purge.cardsToDiscard = 5;
            b.deck1.startingCards = new List<Card> { armour.thisCard(), purge.thisCard(), Hero.GetCardByID("Spell Firebolt"), Hero.GetCardByID("Spell Firebolt") };
            b.shuffleDecks = false;
            var raceSkill = With<SkillApplyCardEffectsToNewSummonsForRace>(Template<Skill>("Skill Rally Humans"), TriggerType.CreatureSummonedEvent);
            raceSkill.raceToMatch = Race.Human;
            raceSkill.cardEffects = new List<CardEffect> { guard };
            var avenge = With<SkillSummonCreatureWhenEnemySummonDestroyed>(Template<Skill>("Skill Avenge"), TriggerType.CardDestroyedEvent);
            avenge.creatureToSummon = (Creature)Hero.GetCardByID("Creature Wolf");
            avenge.copiesToSummon = 1;
            b.skillsInPlay1 = new List<Card> { raceSkill.thisCard(), avenge.thisCard() };
            b.cardsInPlay2 = new List<Card>();
        });
        WaitForMyTurn();
        var hero = P1.GetHero();
        Drag(P1.cardsInHand.First(c => c.uniqueID == "Spell Blessed Armour")); // two effects, armour once
        Assert.Equal(2, hero.GetEffectsOfType<Guard>().Count);
        Assert.Equal(3, hero.GetCurrentArmor());

        var regain = Effect<WeaponRegainUse>(TriggerType.CharacterDamagedEvent);
        regain.afterCounterOnly = true;
        hero.ApplyCardEffect(regain, regain);
        P1.EquipWeapon((Weapon)P1.CreateCardFromTemplate(Hero.GetCardByID("Weapon Quarter Staff")));
        Drag(P1.cardsInHand.First(c => c.uniqueID == "Spell Firebolt")); // damage, but no counter
        Assert.Equal(2, P1.currentWeapon.GetCurrentDurability());

        Drag(P1.cardsInHand.First(c => c.uniqueID == "Spell Purge")); // more to discard than the hand holds
        Assert.Empty(P1.cardsInHand);

        var recruit = (Creature)P1.CreateCardFromTemplate(Hero.GetCardByID("Creature Recruit"));
        P1.SummonCreature(recruit);
        P1.DestroyCard(recruit); // gone before its trigger resolves
        ResolveTriggers();
        var next = (Creature)P1.CreateCardFromTemplate(Hero.GetCardByID("Creature Recruit"));
        P1.SummonCreature(next);
        ResolveTriggers();
        Assert.Single(next.GetEffectsOfType<Guard>());

        P2.EquipWeapon((Weapon)P2.CreateCardFromTemplate(Hero.GetCardByID("Weapon Short Bow")));
        P2.DestroyCard(P2.currentWeapon); // a weapon, not a summon
        ResolveTriggers();
        Assert.DoesNotContain(P1.cardsInPlay, c => c.uniqueID == "Creature Wolf");

        var bowBonus = Effect<ModifyAttackRangeOnlyTimesClassLevel>();
        (bowBonus.modifiedDamage, bowBonus.heroClassMultiplier) = (2, HeroClass.Mage);
        P2.GetHero().classLevels = new List<int> { 0, 3 };
        P2.EquipWeapon((Weapon)P2.CreateCardFromTemplate(Hero.GetCardByID("Weapon Short Bow")));
        var onFoe = (ModifyAttack)P2.GetHero().ApplyCardEffect(bowBonus, bowBonus);
        Assert.Equal(6, onFoe.GetModifiedAmount()); // either seat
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
        MS.campaignMenu.questMenu.savedProgress.battleStringsCompleted.Add("removedbattle"); // no quest holds it now
        CC.sc.SaveGame();

        Restart();
        CC.sc.LoadSlot(0);
        Assert.Equal("Ærin 勇者", Hero.GetHeroName());
        Assert.Equal(new[] { "journeytotheinn" }, MS.campaignMenu.questMenu.savedProgress.questStringsAvailable);
        Assert.Empty(MS.campaignMenu.questMenu.completedBattles);
        MS.campaignMenu.questMenu.SaveProgress();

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

    /// <summary>A Gauntlet run begun behind the test's own unlock: a hero named, the first class taken.</summary>
    RogueLikeMap NewRun()
    {
        Start();
        Store.StoreFront.MarkPurchasedForTest(IAPUnlockMenu.productId);
        MS.ShowRogueLikeMenu();
        MS.characterCreationMenu.nameField.text = "Runa";
        MS.characterCreationMenu.Confirm();
        MS.rogueLikeMenu.rogueLikeClassChoiceMenu.ConfirmClass();
        return MS.rogueLikeMenu.rogueLikeMap;
    }

    [Fact]
    public void RogueLike_MapGeneratedToItsRules_AndSavedWhole()
    {
        var map = NewRun();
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

    [Fact]
    public void RogueLike_UnknownPointShopHidesTheMap_AndADealNeedsAnUpgrade()
    {
        var map = NewRun();
        MS.rogueLikeMenu.ShowMap();
        Run(0.5f);
        var point = map.allButtons.First(b => b.mapPoint != null && b.mapPoint.col == 0);
        point.mapPoint.pointType = RogueLikePointType.Unknown;
        int seed = Enumerable.Range(0, 100).First(s => { UnityEngine.Random.InitState(s); return UnityEngine.Random.Range(1, 101) is > 25 and <= 35; });
        UnityEngine.Random.InitState(seed); // the roll that opens a shop
        point.PlayerPressedMapPoint();
        Run(1);
        Assert.True(MS.rogueLikeMenu.rogueLikeShopMenu.isActiveAndEnabled);
        Assert.False(map.isActiveAndEnabled);

        var deck = MS.rogueLikeMenu.rogueLikeDeckMenu;
        deck.cardsInDeck.RemoveAll(c => c.upgradeCards.Count > 0);
        var cards = deck.cardsInDeck.ToList();
        var events = MS.rogueLikeMenu.rogueLikeEventMenu;
        events.testingCurrentEventOnly = true;
        events.currentEvent = events.allRandomEvents.Single(e => e.uniqueID == "devildeal");
        events.ShowRandomEvent();
        events.SelectOption(0); // accepted with nothing to upgrade: no deal, no price
        Assert.Equal(cards, deck.cardsInDeck);
        Assert.Equal(60, deck.myDeck.hero.GetCurrentLife());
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
