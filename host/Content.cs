// Stands in for the content the missing main scene held (its prefabs and the assets they name): card
// templates made from the game's own Card and Ability classes, hero decks and class levels, the first
// quest with its battles, cutscenes and local map at Port Haven, the job board, arena, puzzle and
// roguelike pools, and the language sheet that I2 reads. Art is blank throughout.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Content
{
    static Transform assets;
    static readonly Dictionary<string, Card> cards = new Dictionary<string, Card>();
    static readonly List<string[]> terms = new List<string[]>();

    /// <summary>
    /// Called by the main scene's builder once its objects exist. Templates go under assets, so no
    /// message runs on them; a few objects the code looks up in the scene go into the scene.
    /// </summary>
    public static void Fill(CentralControl cc, Transform assetRoot)
    {
        assets = assetRoot;
        cards.Clear();
        terms.Clear();
        MakeCards();
        FillHero(cc.ms);
        FillCampaign(cc.ms);
        FillJobBoard(cc.ms);
        FillArenaAndPuzzle(cc.ms);
        FillRogueLike(cc.ms);
        FillLanguages(cc.ms);
    }

    #region Helpers

    static GameObject Obj(string name, Transform parent = null)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent ? parent : assets, false);
        return go;
    }

    static T New<T>(string name, Transform parent = null) where T : Component => Obj(name, parent).AddComponent<T>();

    static Sprite Blank(string name) => new Sprite { name = name };

    static List<T> L<T>(params T[] items) => new List<T>(items);

    static Card C(string id) => cards[id];

    /// <summary>"Creature Recruit*3,Spell Fireball" gives three Recruit templates and one Fireball.</summary>
    static List<Card> Cards(string ids)
    {
        var list = new List<Card>();
        foreach (var part in ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            var p = part.Trim().Split('*');
            for (int i = 0, n = p.Length > 1 ? int.Parse(p[1]) : 1; i < n; i++) list.Add(C(p[0]));
        }
        return list;
    }

    static void Term(string key, string en, string zh = "", string zht = "") => terms.Add(new[] { key, en, zh, zht });

    static T MakeCard<T>(string id, string name, int cost, int level, string desc, Transform parent = null) where T : Card
    {
        var c = New<T>(id, parent);
        c.uniqueID = id;
        c.cardNames.Add(name);
        if (desc != null) c.cardDescriptions.Add(desc);
        c.manaCost = cost;
        c.rogueLikeCardLevel = level;
        c.sprites.Add(Blank(id));
        cards[id] = c;
        return c;
    }

    static A Ab<A>(Card c, TriggerType trigger = TriggerType.None, bool target = false, bool offensive = false) where A : Ability
    {
        var a = c.gameObject.AddComponent<A>();
        a.triggerType = trigger;
        a.requiresTarget = target;
        a.aiHintOffensive = offensive;
        a.descriptions = L(c.cardDescriptions.FirstOrDefault() ?? "");
        return a;
    }

    static Creature Cr(string id, string name, int cost, int atk, int life, Race race, DamageType type, int level, string desc = null)
    {
        var c = MakeCard<Creature>(id, name, cost, level, desc);
        c.initialAttack = atk;
        c.initialLife = life;
        c.race.Add(race);
        c.attackDamageType = type;
        return c;
    }

    static Weapon We(string id, string name, int cost, int atk, int uses, DamageType type, WeaponType kind, bool ranged, int level)
    {
        var w = MakeCard<Weapon>(id, name, cost, level, null);
        w.initialAttack = atk;
        w.initialDurability = uses;
        w.damageType = type;
        w.weaponType = kind;
        w.isRanged = ranged;
        return w;
    }

    static Skill Sk(string id, string name, int cost, int uses, int level, string desc)
    {
        var s = MakeCard<Skill>(id, name, cost, level, desc);
        s.initialUses = s.usesRemaining = uses;
        s.activeAbility = true;
        return s;
    }

    static Sigil Si(string id, string name, int cost, int turns, int level, string desc)
    {
        var s = MakeCard<Sigil>(id, name, cost, level, desc);
        s.initialDuration = turns;
        return s;
    }

    static Hero He(string id, string name, int life, Transform parent = null)
    {
        var h = MakeCard<Hero>(id, name, 0, 0, null, parent);
        h.initialLife = life;
        h.race.Add(Race.Human);
        return h;
    }

    static E Effect<E>(string name, string desc) where E : CardEffect
    {
        var e = New<E>(name);
        e.descriptions = L(desc);
        return e;
    }

    static PreconDeck Deck(string name, Hero hero, string ids, string choice1 = "", string choice2 = "")
    {
        var d = New<PreconDeck>(name);
        d.deckName = name;
        d.hero = hero;
        d.startingCards = Cards(ids);
        d.choiceOfCards1 = Cards(choice1);
        d.choiceOfCards2 = Cards(choice2);
        return d;
    }

    static BattleDefinition Battle(string id, string name, PreconDeck enemy, int xp = 0, int gold = 0, string rewards = "", int level = 1)
    {
        var b = New<BattleDefinition>(id);
        b.battleID = id;
        b.battleNames.Add(name);
        b.locationID = LocationID.PortHaven;
        b.deck2 = enemy;
        b.player1GoesFirst = true;
        b.shuffleDecks = true;
        b.xpRewarded = xp;
        b.goldRewarded = gold;
        b.cardsRewarded = Cards(rewards);
        b.recommendedHeroLevel = level;
        return b;
    }

    /// <summary>
    /// A cutscene prefab: one child with a CanvasGroup per step. Its texts are looked up under key
    /// plus the step number, so each line also becomes a language term.
    /// </summary>
    static CutSceneDialogue Cutscene(string name, string key, params string[] lines)
    {
        var cs = New<CutSceneDialogue>(name);
        for (int i = 0; i < lines.Length; i++)
        {
            New<CanvasGroup>("Step" + (i + 1), cs.transform).gameObject.AddComponent<Image>();
            cs.dialogue.Add(lines[i]);
            Term(key + (i + 1), lines[i]);
        }
        return cs;
    }

    static Transform Point(Transform parent, string name, float x, float y)
    {
        var t = New<Image>(name, parent).transform;
        t.localPosition = new Vector3(x, y, 0);
        return t;
    }

    #endregion

    #region Cards

    static void MakeCards()
    {
        var guard = Effect<Guard>("Guard", "Guard: enemies must defeat it before attacking the hero.");
        var flying = Effect<Flying>("Flying", "Flying: only flyers and ranged weapons can attack it.");

        // Creatures
        var skeleton = Cr("Creature Skeleton", "Skeleton", 1, 1, 1, Race.Undead, DamageType.Slashing, 0);
        skeleton.collectible = false;
        Cr("Creature Recruit", "Brave Recruit", 1, 1, 2, Race.Human, DamageType.Slashing, 1);
        Cr("Creature Veteran", "Veteran Recruit", 1, 2, 3, Race.Human, DamageType.Slashing, 3);
        C("Creature Recruit").upgradeCards.Add(C("Creature Veteran"));
        Cr("Creature Caleb", "Caleb", 2, 2, 3, Race.Human, DamageType.Slashing, 1);
        Cr("Creature Wolf", "Grey Wolf", 1, 2, 1, Race.Animal, DamageType.Piercing, 1);
        Cr("Creature Bandit", "Bandit", 1, 2, 2, Race.Human, DamageType.Slashing, 1);
        Cr("Creature Brute", "Ogre Brute", 3, 3, 4, Race.Ogre, DamageType.Crushing, 1);
        Cr("Creature Knight", "Black Knight", 4, 4, 5, Race.Human, DamageType.Slashing, 2);
        Cr("Creature Golem", "Stone Golem", 6, 6, 7, Race.Construct, DamageType.Crushing, 2);
        Ab<ApplyCardEffectToSelf>(Cr("Creature Shieldbearer", "Shieldbearer", 2, 1, 4, Race.Human, DamageType.Crushing, 1, "Guard"),
            TriggerType.CreatureSummonedEvent).cardEffect = guard;
        Ab<ApplyCardEffectToSelf>(Cr("Creature Drake", "Fire Drake", 5, 4, 4, Race.Dragon, DamageType.Fire, 2, "Flying"),
            TriggerType.CreatureSummonedEvent).cardEffect = flying;

        // Spells, equipment and artifacts (Castables)
        var fireball = Ab<Damage>(MakeCard<Spell>("Spell Fireball", "Fireball", 2, 1, "Deal 3 fire damage."), target: true, offensive: true);
        fireball.damageAmount = 3;
        fireball.damageType = DamageType.Fire;
        var greater = Ab<Damage>(MakeCard<Spell>("Spell Greater Fireball", "Greater Fireball", 2, 3, "Deal 5 fire damage."), target: true, offensive: true);
        greater.damageAmount = 5;
        greater.damageType = DamageType.Fire;
        C("Spell Fireball").upgradeCards.Add(C("Spell Greater Fireball"));
        Ab<Heal>(MakeCard<Spell>("Spell Minor Life Potion", "Minor Life Potion", 1, 1, "Restore 5 life to your hero.")).healAmount = 5;
        Ab<DrawCards>(MakeCard<Spell>("Spell Insight", "Insight", 2, 1, "Draw 2 cards.")).cardsToDraw = 2;
        var firebolt = Ab<DamageEnemyHero>(MakeCard<Spell>("Spell Firebolt", "Firebolt", 1, 1, "Deal 2 fire damage to the enemy hero."), offensive: true);
        firebolt.damageAmount = 2;
        firebolt.damageType = DamageType.Fire;
        var inferno = Ab<DamageAllEnemyCreatures>(MakeCard<Spell>("Spell Inferno", "Inferno", 4, 2, "Deal 2 fire damage to all enemy summons."), offensive: true);
        inferno.baseDamage = 2;
        inferno.damageType = DamageType.Fire;
        Ab<AddArmorToHero>(MakeCard<Equipment>("Equipment Buckler", "Buckler", 2, 1, "Your hero gains 4 armour.")).armorAmount = 4;
        var totem = Ab<SpawnCreature>(MakeCard<Artifact>("Artifact Bone Totem", "Bone Totem", 3, 1, "Summon two Skeletons."));
        totem.creatureToSummon = skeleton;
        totem.copiesToSummon = 2;
        Ab<DamageHeroIfInHandBasedOnHandCards>(MakeCard<Spell>("Curse Dread", "Dread", 2, 0, "Curse: while in hand your hero takes damage each turn equal to the cards in hand."),
            TriggerType.TurnStartedEvent).notTurn0 = true;
        Ab<DrawCards>(MakeCard<Spell>("Service Removal", "Card Removal", 0, 0, "Remove a card from your deck."));

        // Weapons
        We("Weapon Quarter Staff", "Quarter Staff", 1, 2, 2, DamageType.Crushing, WeaponType.Staff, false, 1);
        We("Weapon Short Bow", "Short Bow", 2, 2, 3, DamageType.Piercing, WeaponType.Bow, true, 1);
        We("Weapon Longsword", "Longsword", 3, 3, 3, DamageType.Slashing, WeaponType.Sword, false, 2);

        // Skills
        Ab<Heal>(Sk("Skill Recuperate", "Recuperate", 1, 2, 1, "Restore 4 life to your hero."), target: true).healAmount = 4;
        var strike = Ab<DamageEnemyHero>(Sk("Skill Power Strike", "Power Strike", 1, 2, 1, "Deal 2 damage to the enemy hero."), target: true, offensive: true);
        strike.damageAmount = 2;
        strike.damageType = DamageType.Crushing;
        Ab<AddArmorToHero>(Sk("Skill Iron Skin", "Iron Skin", 1, 2, 1, "Your hero gains 3 armour."), target: true).armorAmount = 3;
        Ab<DrawCards>(Sk("Skill Focus", "Focus", 2, 2, 1, "Draw a card."), target: true).cardsToDraw = 1;
        var lash = Ab<Damage>(Sk("Skill Flame Lash", "Flame Lash", 2, 2, 2, "Deal 2 fire damage."), target: true, offensive: true);
        lash.damageAmount = 2;
        lash.damageType = DamageType.Fire;
        var call = Ab<SpawnCreature>(Sk("Skill Call Wolf", "Call Wolf", 2, 1, 2, "Summon a Grey Wolf."), target: true);
        call.creatureToSummon = (Creature)C("Creature Wolf");
        call.copiesToSummon = 1;

        // Sigils
        var embers = Ab<SigilDamageEnemyHero>(Si("Sigil Embers", "Sigil of Embers", 1, 3, 1, "At the end of your turn deal 1 fire damage to the enemy hero."), TriggerType.TurnEndedEvent, offensive: true);
        embers.damageAmount = 1;
        embers.damageType = DamageType.Fire;
        Ab<SigilHealHeroAndSummons>(Si("Sigil Mending", "Sigil of Mending", 1, 3, 1, "At the end of your turn restore 2 life to your hero and summons."), TriggerType.TurnEndedEvent).healAmount = 2;
        Ab<SigilEnemyHeroLosesLife>(Si("Sigil Decay", "Sigil of Decay", 2, 3, 1, "At the end of your turn the enemy hero loses 1 life."), TriggerType.TurnEndedEvent, offensive: true).lifeToReduce = 1;

        // Heroes of the campaign; the others are made with their modes.
        He("Hero Player", "Hero", 40);
        He("Hero Bandit Chief", "Bandit Chief", 18);
        He("Hero Alpha Wolf", "Alpha Wolf", 20);
        He("Hero Rat King", "Rat King", 26);
        He("Hero Ogre Bouncer", "Ogre Bouncer", 20);
    }

    /// <summary>Every card the player can own: everything but heroes, tokens, curses and the removal service.</summary>
    static List<Card> PlayerCards() => cards.Values.Where(c => !(c is Hero) && c.rogueLikeCardLevel > 0).ToList();

    #endregion
}
