// Stands in for the game's two Unity scenes, which are not in the repository: the boot scene (a
// Bootup object with its loading bar) and "Main Game Scene", built in code as the plainest working
// form of what the scripts look up: CentralControl with its systems, every menu, the cameras, the
// card layouts found by path, the board anchors, the prefabs the code instantiates and blank art.
// The game's data (cards, decks, quests...) comes from Content.Fill.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DuloGames.UI;
using PolyNav;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class MainSceneBuilder
{
    public const string BootSceneName = "Boot";
    public const string MainSceneName = "Main Game Scene";

    /// <summary>Root objects of the last scene built, the template root ("Assets") included.</summary>
    public static readonly List<GameObject> Roots = new List<GameObject>();

    /// <summary>Root of the last main scene's templates (prefabs), handed to Content.Fill.</summary>
    public static Transform AssetsRoot { get; private set; }

    /// <summary>
    /// The buttons of the last main scene whose onClick the builder wired, as the scene did: each
    /// with its handler and the arguments the button passes.
    /// </summary>
    public static readonly List<(Button button, Delegate handler, object[] arguments)> WiredButtons =
        new List<(Button, Delegate, object[])>();

    /// <summary>Build index 0 is the boot scene, 1 "Main Game Scene".</summary>
    public static void RegisterScenes()
    {
        SceneManager.RegisterScene(0, BootSceneName, BuildBootScene);
        SceneManager.RegisterScene(1, MainSceneName, () => Build());
    }

    /// <summary>The boot scene: a Bootup object whose loading bar is an Image.</summary>
    public static void BuildBootScene()
    {
        Roots.Clear();
        AssetsRoot = null;
        var canvas = new GameObject("BootCanvas", typeof(RectTransform));
        Roots.Add(canvas);
        canvas.AddComponent<Canvas>();
        var bar = new GameObject("LoadingBar", typeof(RectTransform));
        bar.transform.SetParent(canvas.transform, false);
        var image = bar.AddComponent<Image>();
        image.type = Image.Type.Filled;
        image.fillAmount = 0;
        var bootup = canvas.AddComponent<Bootup>();
        typeof(Bootup).GetField("loadingProgbar", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(bootup, image);
    }

    /// <summary>Builds "Main Game Scene" and returns its CentralControl.</summary>
    public static CentralControl Build() => new SceneBuild().Run();

    class SceneBuild
    {
        Transform assets;
        readonly List<GameObject> roots = new List<GameObject>();
        readonly Dictionary<Type, Component> singles = new Dictionary<Type, Component>();
        GameObject cardCanvasPrefab;
        GameObject boardCanvasPrefab;
        CardSlotPanel cardSlotPrefab;
        GameObject cardHolderSlotPrefab;
        GameObject skillPlaceholderPrefab;
        Camera menuCamera;
        Camera gameCamera;

        public CentralControl Run()
        {
            Roots.Clear();
            WiredButtons.Clear();
            var assetRoot = GameObject.CreatePrefab("Assets");
            assets = assetRoot.transform;
            AssetsRoot = assets;

            // Roots stay inactive while the scene is put together, so no Awake runs on a half-wired
            // object; they are switched on at the end, CentralControl first.
            var ccRoot = Root("CentralControl", false);
            var cc = ccRoot.AddComponent<CentralControl>();
            cc.ps = Single<ProgressSystem>("ProgressSystem", ccRoot.transform, false);
            cc.cs = Single<VisualCardSystem>("VisualCardSystem", ccRoot.transform, false);
            cc.gc = Single<GameControl>("GameControl", ccRoot.transform, false);
            cc.gc.testMode = false;
            cc.ac = Single<AnalyticsControl>("AnalyticsControl", ccRoot.transform, false);
            cc.audioCon = Single<AudioControl>("AudioControl", ccRoot.transform, false);
            cc.sc = Single<SaveControl>("SaveControl", ccRoot.transform, false);

            cc.gc.player1 = Root("Player1", false).AddComponent<Player>();
            cc.gc.player2 = Root("Player2", false).AddComponent<Player>();
            cc.gc.aIControl = Root("AIControl", false).AddComponent<AIControl>();
            singles[typeof(AIControl)] = cc.gc.aIControl;
            Root("EventSystem", false).AddComponent<EventSystem>();

            BuildPrefabs();
            BuildAudio(cc.audioCon);

            var menuRoot = Root("MenuSystem", true);
            ((RectTransform)menuRoot.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
            var menuCanvas = menuRoot.AddComponent<Canvas>();
            menuCamera = MakeCamera("MenuCamera", menuRoot.transform);
            menuCanvas.worldCamera = menuCamera;

            var gameRoot = Root("GameCamera", false);
            gameCamera = gameRoot.AddComponent<Camera>();
            SetUpCamera(gameCamera);
            gameRoot.AddComponent<CameraShake>();

            var overlay = Root("OverlayCanvas", true);
            overlay.AddComponent<Canvas>().worldCamera = menuCamera;

            BuildGameWorld(cc.cs, gameRoot.transform);
            BuildGameUI(cc.cs, gameRoot.transform);

            // The tutorial reads the game mode as a game is exited, so it is made (and hears
            // GameExitedEvent) before MenuSystem, whose handler moves the mode back to Campaign.
            Single<TutorialControl>("TutorialControl", overlay.transform);
            cc.ms = menuRoot.AddComponent<MenuSystem>();
            singles[typeof(MenuSystem)] = cc.ms;
            BuildMenus(cc.ms, menuRoot.transform, overlay.transform);

            // Structure first, so the content finds every menu it fills; then the content.
            BlankPass(false);
            Content.Fill(cc, assets);
            CompleteAfterContent(cc);
            BlankPass(true);
            WireButtons(cc.ms);

            foreach (var root in roots) root.SetActive(true);
            Roots.AddRange(roots);
            Roots.Add(assetRoot);
            return cc;
        }

        // ---------------------------------------------------------------- object helpers

        GameObject Root(string name, bool ui)
        {
            var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
            go.SetActive(false);
            roots.Add(go);
            return go;
        }

        static GameObject Ui(string name, Transform parent, bool active = true)
        {
            var go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent, false);
            if (!active) go.SetActive(false);
            return go;
        }

        static T Add<T>(GameObject go) where T : Component
        {
            var existing = go.GetComponent<T>();
            return existing != null ? existing : go.AddComponent<T>();
        }

        T Single<T>(string name, Transform parent, bool ui = true, bool active = true) where T : Component
        {
            var go = ui ? Ui(name, parent, active) : new GameObject(name);
            if (!ui) go.transform.SetParent(parent, false);
            if (ui) Add<CanvasGroup>(go);
            var c = go.AddComponent<T>();
            singles[typeof(T)] = c;
            return c;
        }

        /// <summary>Finds or makes each object along the path (slash separated) under parent.</summary>
        static Transform PathAt(Transform parent, string path)
        {
            var t = parent;
            foreach (var part in path.Split('/'))
            {
                var next = t.Find(part);
                t = next != null ? next : Ui(part, t).transform;
            }
            return t;
        }

        static Text TextAt(Transform parent, string path, string text = "")
        {
            var t = Add<Text>(PathAt(parent, path).gameObject);
            t.text = text;
            return t;
        }

        static Image ImageAt(Transform parent, string path) => Add<Image>(PathAt(parent, path).gameObject);

        static GameObject Hidden(string name, Transform parent)
        {
            var go = Ui(name, parent, false);
            go.AddComponent<Image>();
            return go;
        }

        /// <summary>
        /// The plain UI object used wherever a script only needs "an object": it can fade
        /// (CanvasGroup), be tinted (Image) and carries a Text child for labels and counters.
        /// </summary>
        static GameObject BlankUi(string name, Transform parent, string label = "")
        {
            var go = Ui(name, parent);
            go.AddComponent<CanvasGroup>();
            go.AddComponent<Image>();
            TextAt(go.transform, "Text", label);
            return go;
        }

        static Button ButtonAt(string name, Transform parent, string label = "")
        {
            var go = Ui(name, parent);
            var image = go.AddComponent<Image>();
            var button = go.AddComponent<Button>();
            button.targetGraphic = image;
            TextAt(go.transform, "Text", label);
            return button;
        }

        GameObject Template(string name)
        {
            var go = Ui(name, assets);
            return go;
        }

        /// <summary>A blank visual effect: a prefab that is only placed, moved, faded and destroyed.</summary>
        GameObject Effect(string name)
        {
            var go = Template(name);
            go.AddComponent<CanvasGroup>();
            go.AddComponent<Image>();
            TextAt(go.transform, "Text");
            return go;
        }

        static void SetUpCamera(Camera camera)
        {
            camera.tag = "MainCamera";
            camera.orthographic = true;
            // 1080 screen pixels show 300 world units: the board spans about ±150 in y.
            camera.orthographicSize = 150f;
            camera.transform.localPosition = new Vector3(0, 0, -10);
        }

        static Camera MakeCamera(string name, Transform parent)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            var camera = go.AddComponent<Camera>();
            SetUpCamera(camera);
            go.AddComponent<CameraShake>();
            return camera;
        }

        /// <summary>
        /// A card layout placed in the scene (menus, the expanded and the casting card): it only
        /// shows cards, so it is display-only, unlike the clones made for cards in play.
        /// </summary>
        CardCanvas CardCanvasAt(string name, Transform parent, bool active = true)
        {
            var go = UnityEngine.Object.Instantiate(cardCanvasPrefab, parent);
            go.name = name;
            if (!active) go.SetActive(false);
            var card = go.GetComponent<CardCanvas>();
            card.displayOnly = true;
            return card;
        }

        CardOnBoardCanvas BoardCanvasAt(string name, Transform parent, bool active = true)
        {
            var go = UnityEngine.Object.Instantiate(boardCanvasPrefab, parent);
            go.name = name;
            if (!active) go.SetActive(false);
            var board = go.GetComponent<CardOnBoardCanvas>();
            board.displayOnly = true;
            return board;
        }

        /// <summary>
        /// A card slot of a shop or card list: child 0 the card, child 1 "Image" with its "Text"
        /// (price or copies), child 2 the empty-slot placeholder.
        /// </summary>
        void CardPoint(string name, Transform parent)
        {
            var point = Ui(name, parent);
            CardCanvasAt("Card", point.transform);
            ImageAt(point.transform, "Image");
            TextAt(point.transform, "Image/Text");
            Hidden("Empty", point.transform);
        }

        static GameObject Panel(string name, Transform parent, Vector2 size)
        {
            var go = Ui(name, parent);
            ((RectTransform)go.transform).sizeDelta = size;
            return go;
        }

        // ---------------------------------------------------------------- prefabs

        void BuildPrefabs()
        {
            cardCanvasPrefab = BuildCardCanvasPrefab();
            boardCanvasPrefab = BuildBoardCanvasPrefab();

            var slot = Template("CardSlot");
            slot.AddComponent<Image>();
            ((RectTransform)slot.transform).sizeDelta = new Vector2(300, 80);
            cardSlotPrefab = slot.AddComponent<CardSlotPanel>();
            cardSlotPrefab.cardImage = ImageAt(slot.transform, "CardImage");
            cardSlotPrefab.cardName = TextAt(slot.transform, "CardNameText");
            ImageAt(slot.transform, "CostImage");
            cardSlotPrefab.cardCost = TextAt(slot.transform, "CostImage/Text");
            cardSlotPrefab.copiesInDeck = TextAt(slot.transform, "CopiesText");
            cardSlotPrefab.highlightImage = Hidden("HighlightImage", slot.transform);

            cardHolderSlotPrefab = Template("CardHolderSlot");
            ((RectTransform)cardHolderSlotPrefab.transform).sizeDelta = new Vector2(160, 240);
            Ui("CardHolder", cardHolderSlotPrefab.transform);
            ImageAt(cardHolderSlotPrefab.transform, "Image");
            TextAt(cardHolderSlotPrefab.transform, "Image/Text");

            skillPlaceholderPrefab = Template("SkillPlaceholder");
            skillPlaceholderPrefab.AddComponent<Image>();
        }

        static readonly string[] CardFaceTexts = { "ManaImage/Text", "DescriptionText", "MarkingsImage/CardNameText" };

        GameObject BuildCardCanvasPrefab()
        {
            var root = Template("CardCanvas");
            ((RectTransform)root.transform).sizeDelta = new Vector2(150, 220);
            root.AddComponent<CanvasGroup>();
            root.AddComponent<Animator>();

            GameObject Face(string name, params string[] extraTexts)
            {
                var panel = Ui(name, root.transform, false);
                panel.AddComponent<Image>();
                foreach (var path in CardFaceTexts.Concat(extraTexts)) TextAt(panel.transform, path);
                foreach (Transform child in panel.transform)
                    if (child.name.EndsWith("Image")) Add<Image>(child.gameObject);
                ImageAt(panel.transform, "CardMaskImage/CardImage");
                Add<Image>(panel.transform.Find("CardMaskImage").gameObject);
                Add<CanvasGroup>(panel.transform.Find("ManaImage").gameObject);
                return panel;
            }

            var creature = Face("CreaturePanel", "MarkingsImage/AttackText", "MarkingsImage/LifeText");
            var spell = Face("SpellPanel");
            var equipment = Face("EquipmentPanel");
            var artifact = Face("ArtifactPanel");
            var weapon = Face("WeaponPanel", "MarkingsImage/AttackText", "MarkingsImage/DurabilityText");
            var skill = Face("SkillPanel", "UsesImage/Text");
            Add<CanvasGroup>(skill.transform.Find("UsesImage").gameObject);
            var hero = Face("HeroPanel", "MarkingsImage/AttackText", "MarkingsImage/LifeText", "ArmorImage/Text");
            var sigil = Face("SigilPanel", "DurationImage/Text");
            Add<CanvasGroup>(sigil.transform.Find("DurationImage").gameObject);

            var back = Hidden("CardBackPanel", root.transform);

            var cc = root.AddComponent<CardCanvas>();
            cc.creaturePanel = creature;
            cc.spellPanel = spell;
            cc.equipmentPanel = equipment;
            cc.artifactPanel = artifact;
            cc.weaponPanel = weapon;
            cc.skillPanel = skill;
            cc.heroPanel = hero;
            cc.sigilPanel = sigil;
            cc.cardBackPanel = back;
            cc.sourceHighlightEffect = Hidden("SourceHighlight", root.transform);
            cc.targetHighlightEffect = Hidden("TargetHighlight", root.transform);
            cc.targetPositiveHighlightEffect = Hidden("TargetPositiveHighlight", root.transform);
            cc.discardSymbol = Hidden("DiscardSymbol", root.transform);
            cc.cardBackSprite = new Sprite { name = "CardBack" };
            return root;
        }

        GameObject BuildBoardCanvasPrefab()
        {
            var root = Template("CardOnBoardCanvas");
            ((RectTransform)root.transform).sizeDelta = new Vector2(60, 60);
            root.AddComponent<CanvasGroup>();

            GameObject Panel(string name)
            {
                var panel = Ui(name, root.transform, false);
                panel.AddComponent<Image>();
                return panel;
            }

            var hero = Panel("HeroPanel");
            ImageAt(hero.transform, "CardMaskImage/CardImage");
            ImageAt(hero.transform, "MarkingsImage");
            TextAt(hero.transform, "MarkingsImage/AttackText");
            TextAt(hero.transform, "MarkingsImage/LifeText");
            ImageAt(hero.transform, "ArmorImage");
            TextAt(hero.transform, "ArmorImage/Text");
            Hidden("ShieldImage", hero.transform);
            Hidden("StunnedImage", hero.transform);
            Hidden("UnattackableImage", hero.transform);

            var creature = Panel("CreaturePanel");
            ImageAt(creature.transform, "CardMaskImage/CardImage");
            ImageAt(creature.transform, "AttackImage");
            TextAt(creature.transform, "AttackImage/Text");
            ImageAt(creature.transform, "LifeImage");
            TextAt(creature.transform, "LifeImage/Text");
            Hidden("GuardImage", creature.transform);
            Hidden("ShieldImage", creature.transform);
            Hidden("StunnedImage", creature.transform);
            Hidden("UnattackableImage", creature.transform);

            // The fourth child is the durability badge, hidden once durability is used up.
            var weapon = Panel("WeaponPanel");
            ImageAt(weapon.transform, "CardMaskImage/CardImage");
            ImageAt(weapon.transform, "FrameImage");
            ImageAt(weapon.transform, "AttackImage");
            TextAt(weapon.transform, "AttackImage/Text");
            ImageAt(weapon.transform, "DurabilityImage");
            TextAt(weapon.transform, "DurabilityImage/Text");

            // The second child marks a skill that can be upgraded (roguelike deck menu).
            var skill = Panel("SkillPanel");
            ImageAt(skill.transform, "CardMaskImage/CardImage");
            Hidden("UpgradeHighlight", skill.transform);
            ImageAt(skill.transform, "UsesImage");
            Add<CanvasGroup>(skill.transform.Find("UsesImage").gameObject);
            TextAt(skill.transform, "UsesImage/Text");
            ImageAt(skill.transform, "ManaImage");
            TextAt(skill.transform, "ManaImage/Text");

            var sigil = Panel("SigilPanel");
            ImageAt(sigil.transform, "CardMaskImage/CardImage");
            ImageAt(sigil.transform, "DurationImage");
            Add<CanvasGroup>(sigil.transform.Find("DurationImage").gameObject);
            TextAt(sigil.transform, "DurationImage/Text");

            // The indicator's text turns red or green; its child 1 marks a mix of good and bad
            // effects. The text sits on the indicator itself, which is often hidden when read.
            var effects = Ui("EffectsIndicator", root.transform, false);
            effects.AddComponent<Text>().text = "*";
            ImageAt(effects.transform, "Icon");
            Hidden("MixedEffectsImage", effects.transform);

            var ranged = Effect("RangedAttack");
            Ui("Trails", ranged.transform);
            var damageIndicator = Effect("DamageIndicator");
            var healingIndicator = Effect("HealingIndicator");

            var cobc = root.AddComponent<CardOnBoardCanvas>();
            cobc.heroPanel = hero;
            cobc.creaturePanel = creature;
            cobc.weaponPanel = weapon;
            cobc.skillPanel = skill;
            cobc.sigilPanel = sigil;
            cobc.effectsIndicator = effects;
            cobc.sourceHighlightEffect = Hidden("SourceHighlight", root.transform);
            cobc.targetHighlightEffect = Hidden("TargetHighlight", root.transform);
            cobc.targetPositiveHighlightEffect = Hidden("TargetPositiveHighlight", root.transform);
            cobc.meleeAttackPrefab = Effect("MeleeAttack");
            cobc.rangedAttackPrefab = ranged;
            cobc.damagePrefab = Effect("Damage");
            cobc.damageIndicatorPrefab = damageIndicator;
            cobc.healingIndicatorPrefab = healingIndicator;
            return root;
        }

        // ---------------------------------------------------------------- systems

        static int EnumSlots(Type enumType) => Enum.GetValues(enumType).Cast<object>().Select(Convert.ToInt32).Max() + 1;

        void BuildAudio(AudioControl audio)
        {
            audio.gameObject.AddComponent<AudioSource>();
            for (int i = 1; i <= 2; i++)
            {
                audio.musicTracks.Add(Track("MenuMusic" + i, audio.transform));
                audio.musicTracksGameplay.Add(Track("BattleMusic" + i, audio.transform));
            }
            // Indexed by damage type + 1.
            for (int i = 0; i <= EnumSlots(typeof(DamageType)); i++)
                audio.damageTypeAudioClips.Add(new AudioClip { name = "DamageSound" + i });
            foreach (var sound in new[] { "StartBattle", "WinBattle1", "WinBattle2", "LoseBattle", "CardDraw", "TurnStart", "TurnEnd", "Error", "CardDrag" })
                Track(sound, audio.transform).playOnAwake = false;
        }

        static AudioSource Track(string name, Transform parent)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            var source = go.AddComponent<AudioSource>();
            source.clip = new AudioClip { name = name, length = 120 };
            return source;
        }

        /// <summary>
        /// The board in world units (the camera shows about ±270 by ±150): player 1 below, player 2
        /// above; a card dragged from the hand is cast when dropped above y = -60.
        /// </summary>
        void BuildGameWorld(VisualCardSystem cs, Transform gameRoot)
        {
            var world = new GameObject("GameWorld");
            world.transform.SetParent(gameRoot, false);
            world.transform.localPosition = new Vector3(0, 0, 10);
            var w = world.transform;

            Transform Anchor(string path, float x, float y)
            {
                var t = PathAt(w, path);
                t.localPosition = new Vector3(x, y, 0);
                return t;
            }

            cs.gameWorld = w;
            cs.boardImage = Add<Image>(Anchor("BoardImage", 0, 0).gameObject);
            Anchor("PlayerHeroPos1", 0, -90);
            Anchor("PlayerHeroPos2", 0, 110);
            Anchor("PlayerBoardPos1", 0, -25);
            Anchor("PlayerBoardPos2", 0, 45);
            Anchor("PlayerWeaponPos1", -60, -90);
            Anchor("PlayerWeaponPos2", 60, 110);
            Anchor("PlayerSigilPos1", -230, -40);
            Anchor("PlayerSigilPos2", 230, 60);
            for (int i = 1; i <= 3; i++)
            {
                Anchor("Player1SkillPos" + i, 60 + 45 * i, -90);
                Anchor("Player2SkillPos" + i, -60 - 45 * i, 110);
            }
            Anchor("PlayerSmallHandPos1", 170, -140);
            Anchor("PlayerLargeHandPos1", 0, -115);
            Anchor("PlayerSmallHandPos2", -170, 150);

            cs.delayZoneCanvas = Anchor("DelayZoneCanvas", 0, 0);
            var zone1 = Anchor("DelayZoneCanvas/Player1DelayZone", -220, -110);
            zone1.gameObject.AddComponent<Image>();
            zone1.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(60, 80);
            var zone2 = Anchor("DelayZoneCanvas/Player2DelayZone", 220, 110);
            zone2.gameObject.AddComponent<Image>();

            cs.boardItems = Anchor("BoardItems", 0, 0);
            cs.player1Hand = Anchor("Player1Hand", 0, 0);
            cs.player2Hand = Anchor("Player2Hand", 0, 0);

            cs.cardCanvasPrefab = cardCanvasPrefab;
            cs.cardOnBoardCanvasPrefab = boardCanvasPrefab;
            cs.defaultCharacterDeathAnimation = Effect("CharacterDeath");
            cs.positiveEffectAnimationPrefab = Effect("PositiveEffect");
            cs.negativeEffectAnimationPrefab = Effect("NegativeEffect");
            cs.tapEffectPrefab = Effect("TapEffect");
            cs.heroDeathEffectPrefab = Effect("HeroDeath");
            // Indexed by damage type + 1; element 0 is the fallback.
            for (int i = 0; i <= EnumSlots(typeof(DamageType)); i++)
                cs.damageFXPrefabs.Add(Effect("DamageFX" + i));
            for (int i = 0; i < 6; i++) cs.boardImages.Add(new Sprite { name = "Board" + i });
            for (int i = 0; i < 3; i++) cs.cardBackImages.Add(new Sprite { name = "CardBack" + i });
        }

        void BuildGameUI(VisualCardSystem cs, Transform gameRoot)
        {
            var canvas = Ui("GameCanvas", gameRoot);
            canvas.AddComponent<Canvas>().worldCamera = gameCamera;
            var ui = canvas.AddComponent<GameUISystem>();
            singles[typeof(GameUISystem)] = ui;
            var c = canvas.transform;

            cs.playerResources1 = TextAt(c, "Player1Resources/Text");
            Add<Image>(c.Find("Player1Resources").gameObject);
            cs.playerResources2 = TextAt(c, "Player2Resources/Text");
            Add<Image>(c.Find("Player2Resources").gameObject);
            cs.noManaPrompt = BlankUi("NoManaPrompt", c, "Not enough mana");

            ui.endTurnButton = ButtonAt("EndTurnButton", c, "End Turn");
            ui.endTurnButtonHighlight = Hidden("EndTurnButtonHighlight", c);
            ui.yourTurnPrompt = BlankUi("YourTurnPrompt", c, "Your turn");
            ui.victoryBanner = BlankUi("VictoryBanner", c, "Victory");
            ui.defeatBanner = BlankUi("DefeatBanner", c, "Defeat");
            ui.player1DeckCardText = TextAt(c, "Player1Deck/Text");
            ui.player2DeckCardText = TextAt(c, "Player2Deck/Text");
            ImageAt(c, "CurrentEffectsPanel");
            ui.currentEffectsText = TextAt(c, "CurrentEffectsPanel/Text");
            ui.castingCard = CardCanvasAt("CastingCard", c, false);
            ui.castingHighlight = Hidden("CastingHighlight", c);
            ui.delayZoneHighlight = Hidden("DelayZoneHighlight", c);
            ui.cardLogDisplay = PathAt(c, "CardLog/Content");
            ui.player1DelayZone = cs.delayZoneCanvas.Find("Player1DelayZone").gameObject;
            var bubble = BlankUi("SpeechBubble", c);
            bubble.SetActive(false);
            ui.speechBubble = bubble;
            ui.expandedCardCanvas = CardCanvasAt("ExpandedCard", c, false);
            ui.castingEffectPrefabWeapon = Effect("CastWeapon");
            ui.castingEffectPrefabArtifact = Effect("CastArtifact");
            ui.castingEffectPrefabEquipment = Effect("CastEquipment");
            ui.castingEffectPrefabSpell = Effect("CastSpell");
            ui.castingEffectPrefabSummon = Effect("CastSummon");
            ui.castingEffectPrefabSigil = Effect("CastSigil");
        }

        // ---------------------------------------------------------------- menus

        void BuildMenus(MenuSystem ms, Transform m, Transform overlay)
        {
            ms.menuCamera = menuCamera;
            ms.gameCamera = gameCamera;
            ms.levelUpReminder = BlankUi("LevelUpReminder", m, "Level up available");
            ms.levelUpReminder.SetActive(false);
            ms.earlyAcessScreen = BlankUi("EarlyAccessScreen", m);

            ms.mainMenu = BuildMainMenu(m, overlay);
            ms.characterCreationMenu = BuildCharacterCreationMenu(m);
            ms.heroMenu = BuildHeroMenu(m);
            ms.campaignMenu = BuildCampaignMenu(m);
            ms.locationMenu = Single<LocationMenu>("LocationMenu", m);
            ms.encounterMenu = BuildEncounterMenu(m);
            ms.postMatchSummaryMenu = BuildPostMatchSummaryMenu(m);
            ms.csc = BuildCutSceneControl(m);
            ms.battleVersusIntro = BuildBattleVersusIntro(m);
            ms.arenaMenu = BuildArenaMenu(m);
            ms.puzzlesMenu = BuildPuzzlesMenu(m);
            ms.rogueLikeMenu = BuildRogueLikeMenu(m);
            ms.iAPUnlockMenu = Single<IAPUnlockMenu>("IAPUnlockMenu", m);
            TextAt(ms.iAPUnlockMenu.transform, "Text", "Unlock the full game to open the Arena, the Gauntlet and the rest of the campaign.");

            ms.optionsMenu = BuildOptionsMenu(overlay);
            ms.notificationMenu = Single<NotificationMenu>("NotificationMenu", overlay);
            ms.confirmDialogueMenu = Single<ConfirmDialogueMenu>("ConfirmDialogueMenu", overlay);
            ms.choiceDialogueMenu = Single<ChoiceDialogueMenu>("ChoiceDialogueMenu", overlay);
            var tutorial = (TutorialControl)singles[typeof(TutorialControl)];
            tutorial.tutorialPointer = (RectTransform)Hidden("TutorialPointer", tutorial.transform).transform;
            tutorial.tutorialPointer2 = (RectTransform)Hidden("TutorialPointer2", tutorial.transform).transform;
        }

        MainMenu BuildMainMenu(Transform m, Transform overlay)
        {
            var menu = Single<MainMenu>("MainMenu", m);
            var t = menu.transform;
            menu.titleImage = BlankUi("TitleImage", t, "Card Game");
            menu.playButton = BlankUi("PlayButton", t, "Play");
            menu.resumeButton = BlankUi("ResumeButton", t, "Resume");
            menu.resumeButton.SetActive(false);
            menu.quitButton = BlankUi("QuitButton", t, "Quit");
            // On the overlay, so the same button opens the options in menus and in a match.
            menu.optionsButton = BlankUi("OptionsButton", overlay, "Options");
            menu.buttonHighlight = BlankUi("ButtonHighlight", t);
            menu.invisibleBlocker = BlankUi("InvisibleBlocker", t);
            menu.modeSelectPanel = BlankUi("ModeSelectPanel", t, "Choose a mode");

            // Eight save slots: LoadGame(n) picks slot n.
            var slots = BlankUi("SaveSlotPanel", t, "Heroes");
            menu.saveSlotPanel = slots;
            var column = PathAt(slots.transform, "HeroPanel/Scroll View/Viewport/Content/PlayCol");
            for (int i = 0; i < 8; i++) ButtonAt("Slot" + i, column, "+");
            menu.saveSlotsPlayButton = BlankUi("SaveSlotsPlayButton", slots.transform, "Play");
            menu.saveSlotsDeleteButton = BlankUi("SaveSlotsDeleteButton", slots.transform, "Delete");
            menu.highlightImage = Hidden("HighlightImage", slots.transform);
            menu.highlightImage.SetActive(true);
            return menu;
        }

        CharacterCreationMenu BuildCharacterCreationMenu(Transform m)
        {
            var menu = Single<CharacterCreationMenu>("CharacterCreationMenu", m);
            menu.avatarImage = ImageAt(menu.transform, "AvatarImage");
            menu.nameField = Add<InputField>(PathAt(menu.transform, "NameField").gameObject);
            menu.nameField.textComponent = TextAt(menu.transform, "NameField/Text");
            menu.hardModeToggleButton = ButtonAt("HardModeToggleButton", menu.transform, "Normal");
            menu.hardModeText = TextAt(menu.transform, "HardModeText");
            return menu;
        }

        HeroMenu BuildHeroMenu(Transform m)
        {
            var menu = Single<HeroMenu>("HeroMenu", m);
            var t = menu.transform;

            var classMenu = Single<HeroClassMenu>("HeroClassMenu", t);
            classMenu.titleText = TextAt(classMenu.transform, "TitleText");
            var level = Single<LevelPanel>("LevelPanel", classMenu.transform);
            level.levelText = TextAt(level.transform, "LevelText");
            level.lifeText = TextAt(level.transform, "LifeText");
            level.cardsPanel = Panel("CardsPanel", level.transform, new Vector2(480, 240)).transform;
            level.levelUpButton = ButtonAt("LevelUpButton", level.transform, "Level Up");
            classMenu.levelPanel = level;

            var popup = Single<MaxClassPopupMenu>("MaxClassPopupMenu", t, active: false);
            var display = Ui("CardDisplay", popup.transform);
            for (int i = 0; i < 3; i++) CardCanvasAt("Card" + i, display.transform);
            popup.cardDisplay = display.transform;

            menu.deckBuilder = BuildDeckBuilder(t);

            var choice = BlankUi("CardChoiceMenu", t, "Choose a card");
            menu.cardChoiceMenu = choice;
            menu.cardChoicePanel = Ui("CardChoicePanel", choice.transform).transform;
            menu.confirmChoiceButton = BlankUi("ConfirmChoiceButton", choice.transform, "Confirm");
            menu.expandedCard = CardCanvasAt("ExpandedCard", t, false);
            return menu;
        }

        DeckBuilderMenu BuildDeckBuilder(Transform parent)
        {
            var menu = Single<DeckBuilderMenu>("DeckBuilderMenu", parent);
            var t = menu.transform;
            menu.cardSlotPrefab = cardSlotPrefab;
            menu.cardOnBoardCanvasPrefab = boardCanvasPrefab.GetComponent<CardOnBoardCanvas>();
            menu.skillPlaceHolderImagePrefab = skillPlaceholderPrefab;

            // Areas: 1 the skill bar, 2 the collection, 3 the deck.
            Area("SkillArea", t, 1);
            Area("CollectionArea", t, 2);
            Area("DeckArea", t, 3);
            menu.skillListTransform = Panel("SkillList", t.Find("SkillArea"), new Vector2(300, 100)).transform;
            menu.deckListTransform = Panel("DeckList", t.Find("DeckArea"), new Vector2(300, 0)).transform;
            // 648 wide: four 162-unit columns, two rows, so eight card panels.
            var display = Panel("DisplayList", t.Find("CollectionArea"), new Vector2(648, 480));
            display.AddComponent<GridLayoutGroup>();
            for (int i = 0; i < 8; i++) CardPoint("CardPanel" + i, display.transform);
            menu.displayListTransform = display.transform;
            menu.deckCardsText = TextAt(t, "DeckCountButton/Text");
            menu.cardBeingDraggedShadow = BlankUi("CardBeingDraggedShadow", t);
            return menu;
        }

        static DeckbuilderDeckArea Area(string name, Transform parent, int areaInt)
        {
            var go = Ui(name, parent);
            var area = go.AddComponent<DeckbuilderDeckArea>();
            area.deckAreaInt = areaInt;
            area.highlightImage = Hidden("Highlight", go.transform).GetComponent<Image>();
            area.highlightImage.gameObject.SetActive(true);
            return area;
        }

        CampaignMenu BuildCampaignMenu(Transform m)
        {
            var menu = Single<CampaignMenu>("CampaignMenu", m);
            var t = menu.transform;
            ButtonAt("HeroMenuButton", t, "Hero");
            var nav = Ui("NavPanel", t);
            ButtonAt("QuestsButton", nav.transform, "Quests");
            ButtonAt("DeckButton", nav.transform, "Deck");
            singles[typeof(MenuSystem)].GetComponent<MenuSystem>().navPanel = nav.transform;

            var map = Single<WorldMapControl>("WorldMapControl", t);
            var scroll = Ui("ScrollView", map.transform);
            map.scrollView = scroll.AddComponent<ScrollRect>();
            var content = Ui("Content", scroll.transform);
            map.scrollView.content = (RectTransform)content.transform;
            map.contentPanel = content.transform;
            map.locationPanel = Ui("LocationPanel", content.transform).transform;
            map.mapPin = Hidden("MapPin", content.transform).transform;
            map.mapPin.gameObject.SetActive(true);
            var label = Template("LocationLabel");
            label.AddComponent<Image>();
            TextAt(label.transform, "Text");
            map.locationLabelPrefab = label;
            menu.worldMapControl = map;

            menu.localMapContainer = Ui("LocalMapContainer", t).transform;
            menu.locationLabelImage = BlankUi("LocationLabelImage", t);
            menu.questMenu = BuildQuestMenu(t);
            menu.shopMenu = BuildShopMenu(t);
            menu.craftingMenu = BuildCraftingMenu(t);
            menu.jobBoardMenu = BuildJobBoardMenu(t);
            return menu;
        }

        QuestMenu BuildQuestMenu(Transform parent)
        {
            var menu = Single<QuestMenu>("QuestMenu", parent);
            var t = menu.transform;
            menu.titleText = TextAt(t, "TitleText");
            menu.questSlotsPanel = Panel("QuestSlotsPanel", t, new Vector2(400, 0)).transform;
            menu.shopButton = ButtonAt("ShopButton", t, "Shop");
            menu.craftButton = ButtonAt("CraftButton", t, "Craft");
            // Child 0 shows in the open-quests view, child 1 in the all-quests view.
            var toggle = Ui("ShowCompletedToggleButton", t);
            menu.showCompletedToggleButton = toggle.AddComponent<Button>();
            TextAt(toggle.transform, "OpenQuestsLabel", "Show all quests");
            TextAt(toggle.transform, "AllQuestsLabel", "Show open quests");

            var questEntry = Template("QuestEntry");
            questEntry.AddComponent<Image>();
            var qe = questEntry.AddComponent<QuestEntry>();
            qe.label = TextAt(questEntry.transform, "Label");
            qe.openIndicator = ImageAt(questEntry.transform, "OpenIndicator").gameObject;
            qe.sideQuestImage = ImageAt(questEntry.transform, "SideQuestImage").gameObject;
            menu.questEntryPrefab = qe;

            var encounterEntry = Template("EncounterEntry");
            var ee = encounterEntry.AddComponent<EncounterEntry>();
            ee.bgImage = encounterEntry.AddComponent<Image>();
            ee.label = TextAt(encounterEntry.transform, "Label");
            menu.encounterEntryPrefab = ee;
            return menu;
        }

        ShopMenu BuildShopMenu(Transform parent)
        {
            var menu = Single<ShopMenu>("ShopMenu", parent);
            var t = menu.transform;
            menu.cardHolderPanel = ShopSlots(t);
            menu.expandedCard = ShopExpandedCard(t);
            menu.shopKeeperSpeechText = SpeechText(t);
            menu.buyButton = ButtonAt("BuyButton", t, "Buy");
            menu.goldRemainingText = TextAt(t, "GoldImage/Text");
            return menu;
        }

        /// <summary>Six card slots in a grid 480 wide.</summary>
        Transform ShopSlots(Transform parent)
        {
            var panel = Panel("CardHolderPanel", parent, new Vector2(480, 480));
            panel.AddComponent<GridLayoutGroup>();
            for (int i = 0; i < 6; i++) CardPoint("Slot" + i, panel.transform);
            return panel.transform;
        }

        CardCanvas ShopExpandedCard(Transform parent)
        {
            var card = CardCanvasAt("ExpandedCard", parent, false);
            ImageAt(card.transform, "GoldImage");
            TextAt(card.transform, "GoldImage/Text");
            return card;
        }

        static Text SpeechText(Transform parent)
        {
            var bubble = Ui("ShopKeeperSpeech", parent);
            bubble.AddComponent<CanvasGroup>();
            bubble.AddComponent<Image>();
            return TextAt(bubble.transform, "Text");
        }

        CraftingMenu BuildCraftingMenu(Transform parent)
        {
            var menu = Single<CraftingMenu>("CraftingMenu", parent);
            var t = menu.transform;
            // Areas: 0 the inventory, 1 the crafting bench.
            var inventoryArea = Area("InventoryArea", t, 0);
            var benchArea = Area("BenchArea", t, 1);
            menu.inventoryPanel = Panel("InventoryPanel", inventoryArea.transform, new Vector2(800, 240)).transform;
            menu.craftSlotsPanel = Panel("CraftSlotsPanel", benchArea.transform, new Vector2(480, 240)).transform;
            menu.craftButton = ButtonAt("CraftButton", t, "Craft");
            menu.cardHolderSlotPrefab = cardHolderSlotPrefab;
            menu.expandedCard = CardCanvasAt("ExpandedCard", t, false);
            menu.cardBeingDraggedShadow = BlankUi("CardBeingDraggedShadow", t);
            var book = BlankUi("RecipeBook", t, "Recipes");
            menu.recipeBook = book;
            menu.recipesPanel = Panel("RecipesPanel", book.transform, new Vector2(400, 0)).transform;
            var recipe = Template("RecipeItem");
            recipe.AddComponent<Image>();
            TextAt(recipe.transform, "Text");
            menu.recipeItemPrefab = recipe;
            return menu;
        }

        JobBoardMenu BuildJobBoardMenu(Transform parent)
        {
            var menu = Single<JobBoardMenu>("JobBoardMenu", parent);
            var panel = Ui("JobBoardPanel", menu.transform);
            // One row per job; AcceptJob(n) takes job n.
            for (int i = 0; i < 5; i++)
            {
                var row = ButtonAt("Job" + i, panel.transform);
                row.transform.Find("Text").SetAsFirstSibling();
            }
            menu.jobBoardPanel = panel.transform;
            return menu;
        }

        EncounterMenu BuildEncounterMenu(Transform m)
        {
            var menu = Single<EncounterMenu>("EncounterMenu", m);
            var t = menu.transform;
            menu.titleText = TextAt(t, "TitleText");
            menu.locationText = TextAt(t, "LocationText");
            menu.battleNameText = TextAt(t, "BattleNameText");
            menu.summaryText = TextAt(t, "SummaryText");
            menu.recommendedHeroLevelText = TextAt(t, "RecommendedHeroLevelText");
            menu.battleButton = BlankUi("BattleButton", t);
            menu.buttonText = menu.battleButton.GetComponentInChildren<Text>(true);
            var info = BlankUi("BattleInfoPanel", t);
            menu.battleInfoPanel = info;
            menu.enemyInfoHeroCardOnBoardCanvas = BoardCanvasAt("EnemyHero", info.transform);
            menu.enemyInfoSkillCardOnBoardCanvas1 = BoardCanvasAt("EnemySkill1", info.transform);
            menu.enemyInfoSkillCardOnBoardCanvas2 = BoardCanvasAt("EnemySkill2", info.transform);
            menu.enemyInfoSkillCardOnBoardCanvas3 = BoardCanvasAt("EnemySkill3", info.transform);
            menu.enemyInfoSkillPlaceholder1 = Hidden("EnemySkillPlaceholder1", info.transform);
            menu.enemyInfoSkillPlaceholder2 = Hidden("EnemySkillPlaceholder2", info.transform);
            menu.enemyInfoSkillPlaceholder3 = Hidden("EnemySkillPlaceholder3", info.transform);
            menu.enemyInfoNotableCardCardCanvas = CardCanvasAt("EnemyNotableCard", info.transform);
            menu.expandedCard = CardCanvasAt("ExpandedCard", t, false);
            menu.encounterIcon = ImageAt(t, "EncounterIcon");
            return menu;
        }

        PostMatchSummaryMenu BuildPostMatchSummaryMenu(Transform m)
        {
            var menu = Single<PostMatchSummaryMenu>("PostMatchSummaryMenu", m);
            var t = menu.transform;
            menu.goldPanel = BlankUi("GoldPanel", t);
            var xp = BlankUi("XPPanel", t, "Experience");
            menu.xpPanel = xp;
            menu.heroImage = ImageAt(xp.transform, "HeroImage");
            menu.hpText = TextAt(xp.transform, "HPText");
            menu.heroNameText = TextAt(xp.transform, "HeroNameText");
            menu.currentLevelXPText = TextAt(xp.transform, "CurrentLevelXPText");
            menu.requiredXPText = TextAt(xp.transform, "RequiredXPText");
            menu.xpProgressBar = Add<UIProgressBar>(PathAt(xp.transform, "XPProgressBar").gameObject);
            menu.levelUpText = BlankUi("LevelUpText", xp.transform, "Level up!");
            menu.rewardCard = CardCanvasAt("RewardCard", t, false);
            return menu;
        }

        CutSceneControl BuildCutSceneControl(Transform m)
        {
            var csc = Single<CutSceneControl>("CutSceneControl", m);
            csc.gameObject.AddComponent<Image>();
            csc.cutsceneHolder = Ui("CutsceneHolder", csc.transform).transform;
            // The dialogue text sits on the panel itself: it is set 0.3 s after the panel may
            // have been hidden.
            var dialogue = Ui("DialoguePanel", csc.transform);
            dialogue.AddComponent<CanvasGroup>();
            dialogue.AddComponent<Text>();
            csc.dialoguePanel = dialogue;
            return csc;
        }

        BattleVersusIntro BuildBattleVersusIntro(Transform m)
        {
            var intro = Single<BattleVersusIntro>("BattleVersusIntro", m);
            intro.gameObject.AddComponent<Animator>();
            intro.enemyHeroCOBC = BoardCanvasAt("EnemyHero", intro.transform);
            intro.playerHeroCOBC = BoardCanvasAt("PlayerHero", intro.transform);
            intro.enemyNameText = TextAt(intro.transform, "EnemyNameText");
            intro.playerNameText = TextAt(intro.transform, "PlayerNameText");
            intro.blastPrefab = Effect("Blast");
            return intro;
        }

        ArenaMenu BuildArenaMenu(Transform m)
        {
            var menu = Single<ArenaMenu>("ArenaMenu", m);
            var t = menu.transform;
            var selection = Ui("SelectionPanel", t);
            menu.selectionPanel = selection.transform;
            menu.cardChoice0 = CardCanvasAt("CardChoice0", selection.transform);
            menu.cardChoice1 = CardCanvasAt("CardChoice1", selection.transform);
            menu.cardChoice2 = CardCanvasAt("CardChoice2", selection.transform);
            menu.skillListTransform = Panel("SkillList", t, new Vector2(300, 100)).transform;
            menu.deckListTransform = Panel("DeckList", t, new Vector2(300, 0)).transform;
            menu.cardSlotPrefab = cardSlotPrefab;
            menu.cardOnBoardCanvasPrefab = boardCanvasPrefab.GetComponent<CardOnBoardCanvas>();
            menu.skillPlaceHolderImagePrefab = skillPlaceholderPrefab;
            menu.expandedCard = CardCanvasAt("ExpandedCard", t, false);
            menu.confirmSelectionButton = ButtonAt("ConfirmSelectionButton", t, "Confirm");
            menu.startMatchButton = ButtonAt("StartMatchButton", t, "Start Battle");
            return menu;
        }

        PuzzlesMenu BuildPuzzlesMenu(Transform m)
        {
            var menu = Single<PuzzlesMenu>("PuzzlesMenu", m);
            menu.puzzleIconHolder = Ui("PuzzleIconHolder", menu.transform).transform;
            var icon = Template("PuzzleIcon");
            var pi = icon.AddComponent<PuzzleIcon>();
            pi.buttonImage = icon.AddComponent<Image>();
            icon.AddComponent<Button>().targetGraphic = pi.buttonImage;
            pi.labelText = TextAt(icon.transform, "LabelText");
            pi.completedIcon = Hidden("CompletedIcon", icon.transform);
            menu.puzzleIconPrefab = icon;
            return menu;
        }

        RogueLikeMenu BuildRogueLikeMenu(Transform m)
        {
            var menu = Single<RogueLikeMenu>("RogueLikeMenu", m);
            var t = menu.transform;

            var map = Single<RogueLikeMap>("RogueLikeMap", t);
            map.mapBackground = ImageAt(map.transform, "MapBackground").transform;
            map.mapPointsHolder = Ui("MapPointsHolder", map.transform).transform;
            map.mapPin = Hidden("MapPin", map.transform).transform;
            map.mapPin.gameObject.SetActive(true);
            var point = Template("MapPoint");
            var button = point.AddComponent<RogueLikePointButton>();
            button.pointButton = ButtonAt("PointButton", point.transform);
            var line = Ui("Line", point.transform);
            button.line = line.AddComponent<LineRenderer>();
            for (int i = 0; i < EnumSlots(typeof(RogueLikePointType)); i++)
                button.buttonIcons.Add(new Sprite { name = "MapPointIcon" + i });
            map.mapPointPrefab = point;
            for (int i = 0; i < 4; i++) map.mapBackgrounds.Add(new Sprite { name = "MapBackground" + i });
            menu.rogueLikeMap = map;

            var deck = Single<RogueLikeDeckMenu>("RogueLikeDeckMenu", t);
            var d = deck.transform;
            deck.skillListTransform = Panel("SkillList", d, new Vector2(300, 100)).transform;
            deck.deckListTransform = Panel("DeckList", d, new Vector2(300, 0)).transform;
            deck.cardSlotPrefab = cardSlotPrefab;
            deck.cardOnBoardCanvasPrefab = boardCanvasPrefab.GetComponent<CardOnBoardCanvas>();
            deck.skillPlaceHolderImagePrefab = skillPlaceholderPrefab;
            deck.expandedCard = CardCanvasAt("ExpandedCard", d, false);
            var heroPanel = BlankUi("HeroPanel", d);
            deck.heroPanel = heroPanel;
            deck.heroLifeText = TextAt(heroPanel.transform, "HeroLifeText");
            deck.heroNameText = TextAt(heroPanel.transform, "HeroNameText");
            deck.currentGoldText = TextAt(heroPanel.transform, "CurrentGoldText");
            deck.seasonsCompletedText = TextAt(heroPanel.transform, "SeasonsCompletedText");
            deck.cardUpgradePanel = Choices(Single<RogueLikeUpgradeCardMenu>("RogueLikeUpgradeCardMenu", d));
            deck.cardRewardPanel = Choices(Single<RogueLikeRewardCardMenu>("RogueLikeRewardCardMenu", d));
            menu.rogueLikeDeckMenu = deck;

            var classChoice = Single<RogueLikeClassChoiceMenu>("RogueLikeClassChoiceMenu", t);
            var classButtons = Ui("ClassButtonPanel", classChoice.transform);
            // One button per class; SelectClass(n) picks class n. Child 1 and child 5 mark the
            // selected one.
            foreach (HeroClass heroClass in Enum.GetValues(typeof(HeroClass)))
            {
                var b = ButtonAt(heroClass.ToString(), classButtons.transform, heroClass.ToString());
                Hidden("SelectedImage", b.transform);
                ImageAt(b.transform, "Icon");
                ImageAt(b.transform, "Frame");
                ImageAt(b.transform, "Shadow");
                Hidden("SelectedHighlight", b.transform);
            }
            classChoice.classButtonPanel = classButtons.transform;
            menu.rogueLikeClassChoiceMenu = classChoice;

            menu.rogueLikeContinueChoiceMenu = Single<RogueLikeContinueChoiceMenu>("RogueLikeContinueChoiceMenu", t);

            var shop = Single<RogueLikeShopMenu>("RogueLikeShopMenu", t);
            shop.cardHolderPanel = ShopSlots(shop.transform);
            shop.expandedCard = ShopExpandedCard(shop.transform);
            shop.shopKeeperSpeechText = SpeechText(shop.transform);
            shop.buyButton = ButtonAt("BuyButton", shop.transform, "Buy");
            shop.goldRemainingText = TextAt(shop.transform, "GoldImage/Text");
            shop.saleImage = Hidden("SaleImage", shop.transform).transform;
            menu.rogueLikeShopMenu = shop;

            var ev = Single<RogueLikeEventMenu>("RogueLikeEventMenu", t);
            ev.introPanel = BlankUi("IntroPanel", ev.transform);
            ev.introImage = ImageAt(ev.introPanel.transform, "IntroImage");
            ev.introTitleText = TextAt(ev.introPanel.transform, "IntroTitleText");
            ev.introOptionText = TextAt(ev.introPanel.transform, "IntroOptionText");
            ev.choicePanel = Ui("ChoicePanel", ev.transform).transform;
            // Child 0 holds the three reward cards, child 1 the prompt.
            var reward = Ui("RewardPanel", ev.transform);
            var rewardCards = Ui("Cards", reward.transform);
            for (int i = 0; i < 3; i++) CardCanvasAt("Card" + i, Ui("CardHolder" + i, rewardCards.transform).transform);
            TextAt(reward.transform, "PromptText");
            ev.rewardPanel = reward.transform;
            ev.expandedCard = CardCanvasAt("ExpandedCard", ev.transform, false);
            var option = Template("ChoiceOption");
            option.AddComponent<Image>();
            option.AddComponent<Button>();
            var co = option.AddComponent<ChoiceOption>();
            co.optionText = TextAt(option.transform, "Text");
            ev.choiceOptionPrefab = option;
            menu.rogueLikeEventMenu = ev;

            var picker = Single<RogueLikeCardPickerMenu>("RogueLikeCardPickerMenu", t);
            picker.inventoryPanel = Panel("InventoryPanel", picker.transform, new Vector2(800, 240)).transform;
            picker.cardHolderSlotPrefab = cardHolderSlotPrefab;
            picker.expandedCard = CardCanvasAt("ExpandedCard", picker.transform, false);
            menu.rogueLikeCardPickerMenu = picker;

            menu.rogueLikeGoldRewardMenu = Single<RogueLikeGoldRewardMenu>("RogueLikeGoldRewardMenu", t);
            return menu;
        }

        /// <summary>The three card choices of the roguelike upgrade and reward panels, each in its own holder.</summary>
        T Choices<T>(T menu) where T : Component
        {
            var cards = new CardCanvas[3];
            for (int i = 0; i < 3; i++) cards[i] = CardCanvasAt("CardChoice" + i, Ui("ChoiceHolder" + i, menu.transform).transform);
            if (menu is RogueLikeUpgradeCardMenu up) { up.cardChoice0 = cards[0]; up.cardChoice1 = cards[1]; up.cardChoice2 = cards[2]; }
            if (menu is RogueLikeRewardCardMenu rw) { rw.cardChoice0 = cards[0]; rw.cardChoice1 = cards[1]; rw.cardChoice2 = cards[2]; }
            return menu;
        }

        OptionsMenu BuildOptionsMenu(Transform overlay)
        {
            var menu = Single<OptionsMenu>("OptionsMenu", overlay);
            var t = menu.transform;
            menu.masterVolumeSlider = Add<Slider>(PathAt(t, "MasterVolumeSlider").gameObject);
            menu.musicVolumeSlider = Add<Slider>(PathAt(t, "MusicVolumeSlider").gameObject);
            menu.gameSpeedSlider = Add<Slider>(PathAt(t, "GameSpeedSlider").gameObject);
            menu.languageDropdown = Add<Dropdown>(PathAt(t, "LanguageDropdown").gameObject);
            menu.languageDropdown.AddOptions(Enum.GetNames(typeof(SupportedLanguages)).ToList());
            return menu;
        }

        // ---------------------------------------------------------------- after the content

        /// <summary>
        /// Structure that hangs on what the content made: the local map prefabs of its locations,
        /// the Image each location is drawn with, and the PreconDeck the deck builder hands out.
        /// </summary>
        void CompleteAfterContent(CentralControl cc)
        {
            var ms = cc.ms;
            foreach (var location in ms.campaignMenu.worldMapControl.locationPanel.GetComponentsInChildren<MapLocation>(true))
            {
                Add<Image>(location.gameObject);
                if (location.localMapMenuPrefab == null)
                    location.localMapMenuPrefab = Template("LocalMap" + location.locationID).AddComponent<LocalMapMenu>();
                CompleteLocalMap(location.localMapMenuPrefab);
            }
            foreach (var localMap in assets.GetComponentsInChildren<LocalMapMenu>(true)) CompleteLocalMap(localMap);

            Add<PreconDeck>(ms.heroMenu.deckBuilder.gameObject);
            if (ms.arenaMenu.instructions.Count == 0)
                ms.arenaMenu.instructions.Add("Pick one of three cards at a time to build a deck of 27 cards, then battle. Three losses end the run.");
        }

        /// <summary>
        /// A local map: the map image takes the clicks (LocalMapClick), the path is where the
        /// player walks (PolyNav), the player prefab carries the walking agent, and there is a
        /// marked point for each encounter and shop, plus entry, exit and job board points.
        /// </summary>
        void CompleteLocalMap(LocalMapMenu map)
        {
            var t = map.transform;
            if (map.GetComponent<RectTransform>() == null) map.gameObject.AddComponent<RectTransform>();
            if (map.mapImage == null) map.mapImage = ImageAt(t, "MapImage");
            Add<LocalMapClick>(map.mapImage.gameObject);
            if (map.pathSpriteRenderer == null)
            {
                var path = new GameObject("Path");
                path.transform.SetParent(t, false);
                map.pathSpriteRenderer = path.AddComponent<SpriteRenderer>();
            }
            if (map.playerPrefab == null)
            {
                map.playerPrefab = Template("LocalMapPlayer");
                map.playerPrefab.AddComponent<Image>();
                map.playerPrefab.AddComponent<PolyNavAgent>().maxSpeed = 200f;
            }
            Add<PolyNavAgent>(map.playerPrefab);

            Transform Point(string name, float x, float y, bool marker)
            {
                var p = Ui(name, t);
                p.transform.localPosition = new Vector3(x, y, 0);
                if (marker) ImageAt(p.transform, "Marker");
                return p.transform;
            }

            if (map.mapEntryPoint == null) map.mapEntryPoint = Point("MapEntryPoint", -120, -60, false);
            if (map.mapExitPoint == null) map.mapExitPoint = Point("MapExitPoint", -140, -80, false);
            for (int i = map.encounterPoints.Count; i < map.encounters.Count; i++)
                map.encounterPoints.Add(Point("EncounterPoint" + i, -60 + 40 * i, 40, true));
            foreach (var point in map.encounterPoints)
                if (point != null && point.GetComponentInChildren<Image>(true) == null) ImageAt(point, "Marker");
            for (int i = map.shopPoints.Count; i < map.shops.Count; i++)
                map.shopPoints.Add(Point("ShopPoint" + i, 60 + 30 * i, -40, true));
            if (map.jobBoardPoint == null) map.jobBoardPoint = Point("JobBoardPoint", 120, 0, true);
        }

        // ---------------------------------------------------------------- button wiring

        /// <summary>
        /// The scene's onClick wiring of the buttons whose handler sits on an object that is hidden
        /// when they are pressed, and of those the game shows or disables.
        /// </summary>
        void WireButtons(MenuSystem ms)
        {
            var qm = ms.campaignMenu.questMenu;
            Wire(ms.campaignMenu.transform.Find("NavPanel/QuestsButton").GetComponent<Button>(), qm.ShowQuestPanel);
            Wire(qm.shopButton, qm.GoToShop);
            Wire(qm.craftButton, qm.GoToCraftSpot);
            Wire(Add<Button>(ms.mainMenu.optionsButton), ms.optionsMenu.ShowMenu);
            Wire(Add<Button>(ms.optionsMenu.surrenderButton), ms.optionsMenu.Surrender);
            Wire(Add<Button>(ms.optionsMenu.winBattleTestButton), ms.optionsMenu.WinGame);
            // The testing panel's buttons, shown only in test mode.
            var testing = ms.optionsMenu.testingPanel.transform;
            Wire(ButtonAt("OpenAllQuestsButton", testing, "Open all quests"), ms.OpenAllQuests);
            Wire(ButtonAt("GetAllRewardsButton", testing, "Get all rewards"), ms.GetAllRewards);
            Wire(ButtonAt("ResetMemoryButton", testing, "Reset memory"), ms.ResetMemory);
            Wire(ButtonAt("AddGoldButton", testing, "Add 100 gold"), ms.AddGold, 100);
            Wire(ms.characterCreationMenu.hardModeToggleButton, ms.characterCreationMenu.ToggleDifficulty);
            Wire(Add<Button>(ms.heroMenu.confirmChoiceButton), ms.heroMenu.ConfirmCardChoice);
            Wire(Add<Button>(ms.mainMenu.saveSlotsPlayButton), ms.mainMenu.PlayGameSelectedSlot);
            Wire(Add<Button>(ms.mainMenu.saveSlotsDeleteButton), ms.mainMenu.DeleteGame);
            Wire(ms.locationMenu.enterLocationButton, ms.locationMenu.EnterLocation);
            var encounter = ms.encounterMenu;
            Wire(Add<Button>(encounter.battleButton), encounter.ShowCutScene);
            Wire(Add<Button>(encounter.replayButton), encounter.ShowCutScene);
            Wire(Add<Button>(encounter.rebattleButton), encounter.ReBattlePressed);
            Wire(Add<Button>(encounter.recipeImage), encounter.ReceipePressed);
            var summary = ms.postMatchSummaryMenu;
            Wire(Add<Button>(summary.buttonInventory), summary.PutInInventory);
            Wire(ButtonAt("AddToDeckButton", summary.buttonInventory.transform, "Add to deck"), summary.AddToDeck);
            Wire(ms.campaignMenu.shopMenu.buyButton, ms.campaignMenu.shopMenu.BuySelectedCard);
            Wire(ms.campaignMenu.craftingMenu.craftButton, ms.campaignMenu.craftingMenu.CraftCard);
            var levelPanel = ms.heroMenu.heroClassMenu.levelPanel;
            Wire(levelPanel.levelUpButton, levelPanel.OnClick);
            var ui = (GameUISystem)singles[typeof(GameUISystem)];
            Wire(ui.endTurnButton, ui.EndTurnButtonPressed);
            Wire(ms.arenaMenu.confirmSelectionButton, ms.arenaMenu.ConfirmSelection);
            Wire(ms.arenaMenu.startMatchButton, ms.arenaMenu.StartBattle);
            var rogueShop = ms.rogueLikeMenu.rogueLikeShopMenu;
            Wire(rogueShop.buyButton, rogueShop.BuySelectedCard);
            var rogueDeck = ms.rogueLikeMenu.rogueLikeDeckMenu;
            Wire(Add<Button>(rogueDeck.cardRewardPanel.confirmButton), rogueDeck.cardRewardPanel.ConfirmChoice);
            Wire(Add<Button>(rogueDeck.cardUpgradePanel.confirmButton), rogueDeck.cardUpgradePanel.ConfirmChoice);
            var picker = ms.rogueLikeMenu.rogueLikeCardPickerMenu;
            Wire(Add<Button>(picker.confirmButton), picker.ConfirmSelection);
            var classes = ms.rogueLikeMenu.rogueLikeClassChoiceMenu;
            foreach (HeroClass heroClass in Enum.GetValues(typeof(HeroClass)))
                Wire(classes.classButtonPanel.GetChild((int)heroClass).GetComponent<Button>(), classes.SelectClass, (int)heroClass);
        }

        static void Wire(Button button, UnityAction handler)
        {
            button.onClick.AddListener(handler);
            WiredButtons.Add((button, handler, new object[0]));
        }

        static void Wire<T>(Button button, UnityAction<T> handler, T argument)
        {
            button.onClick.AddListener(() => handler(argument));
            WiredButtons.Add((button, handler, new object[] { argument }));
        }

        // ---------------------------------------------------------------- the generic pass

        /// <summary>The game's data: made by Content, never filled with blanks here.</summary>
        static readonly Type[] DataTypes =
        {
            typeof(Card), typeof(Ability), typeof(PreconDeck), typeof(BattleDefinition), typeof(QuestDefinition),
            typeof(ShopDefinition), typeof(CraftingRecipe), typeof(CutSceneDialogue), typeof(RogueLikeEvent),
            typeof(RogueLikeEventStep), typeof(BattleAdjustment), typeof(AnimationEffect),
        };

        /// <summary>Fields that the scripts fill at run time and that stay empty in the scene.</summary>
        static readonly HashSet<string> RuntimeFields = new HashSet<string>
        {
            "CampaignMenu.localMapMenu", "CraftingMenu.lastCanvasClicked", "LocalMapMenu.mapLocation",
            "LocalMapClick.mCamera", "RogueLikePointButton.rogueLikeMap", "WorldMapControl.labels",
        };

        static bool IsData(Type type) => DataTypes.Any(d => d.IsAssignableFrom(type));

        static bool IsSerialized(FieldInfo f) =>
            !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && f.GetCustomAttribute<NonSerializedAttribute>() == null &&
            (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null);

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (IsSerialized(f)) yield return f;
        }

        /// <summary>
        /// One pass over every game component of the scene and its templates: a serialized field
        /// that is still empty gets the scene's menu or system of its type, a clone of the card
        /// layout, a template (for "...Prefab" fields), or a blank object or asset of its engine
        /// type. With lists, empty lists of sprites and audio clips get blank ones.
        /// </summary>
        void BlankPass(bool lists)
        {
            var queue = new Queue<MonoBehaviour>();
            foreach (var root in roots.Concat(new[] { assets.gameObject }))
                foreach (var mb in root.GetComponentsInChildren<MonoBehaviour>(true))
                    queue.Enqueue(mb);
            var seen = new HashSet<MonoBehaviour>();
            while (queue.Count > 0)
            {
                var mb = queue.Dequeue();
                if (mb == null || !seen.Add(mb)) continue;
                var type = mb.GetType();
                if (type.Assembly != typeof(CentralControl).Assembly || IsData(type)) continue;
                foreach (var field in SerializedFields(type))
                {
                    if (RuntimeFields.Contains(type.Name + "." + field.Name) || RuntimeFields.Contains(field.DeclaringType.Name + "." + field.Name)) continue;
                    var made = Fill(mb, field, lists);
                    if (made != null)
                        foreach (var child in made.GetComponentsInChildren<MonoBehaviour>(true)) queue.Enqueue(child);
                }
            }
        }

        /// <summary>Fills one empty field; returns the object it made, if any.</summary>
        GameObject Fill(MonoBehaviour owner, FieldInfo field, bool lists)
        {
            var type = field.FieldType;
            var value = field.GetValue(owner);

            if (lists && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && value is System.Collections.IList list && list.Count == 0)
            {
                var item = type.GetGenericArguments()[0];
                if (item == typeof(Sprite) || item == typeof(AudioClip))
                    for (int i = 0; i < 8; i++)
                    {
                        var asset = (UnityEngine.Object)Activator.CreateInstance(item);
                        asset.name = field.Name + i;
                        list.Add(asset);
                    }
                return null;
            }

            if (!typeof(UnityEngine.Object).IsAssignableFrom(type)) return null;
            if (value is UnityEngine.Object o && o != null) return null;

            string name = char.ToUpperInvariant(field.Name[0]) + field.Name.Substring(1);
            bool prefab = field.Name.EndsWith("Prefab", StringComparison.OrdinalIgnoreCase);
            Transform parent = prefab ? assets : owner.transform;

            if (type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Material) || type == typeof(Texture2D))
            {
                var asset = (UnityEngine.Object)Activator.CreateInstance(type);
                asset.name = name;
                field.SetValue(owner, asset);
                return null;
            }

            if (type == typeof(GameObject))
            {
                var go = BlankUi(name, parent, name.EndsWith("Button") ? Label(name) : "");
                field.SetValue(owner, go);
                return go;
            }

            if (!typeof(Component).IsAssignableFrom(type) || type == typeof(Camera) || typeof(EventSystem).IsAssignableFrom(type))
                return null;

            if (type.Assembly == typeof(CentralControl).Assembly)
            {
                if (IsData(type)) return null;
                if (!prefab)
                {
                    var single = singles.Where(s => type.IsAssignableFrom(s.Key)).Select(s => s.Value).FirstOrDefault();
                    if (single != null)
                    {
                        field.SetValue(owner, single);
                        return null;
                    }
                    if (type == typeof(CardCanvas))
                    {
                        var card = CardCanvasAt(name, parent, false);
                        field.SetValue(owner, card);
                        return card.gameObject;
                    }
                    if (type == typeof(CardOnBoardCanvas))
                    {
                        var board = BoardCanvasAt(name, parent);
                        field.SetValue(owner, board);
                        return board.gameObject;
                    }
                }
                if (!prefab) return null;
            }

            GameObject made;
            Component component;
            if (typeof(Transform).IsAssignableFrom(type))
            {
                made = Ui(name, parent);
                component = made.transform;
            }
            else if (type == typeof(Button))
            {
                component = ButtonAt(name, parent, Label(name));
                made = component.gameObject;
            }
            else
            {
                made = Ui(name, parent);
                if (typeof(Selectable).IsAssignableFrom(type)) made.AddComponent<Image>();
                component = made.GetComponent(type) ?? made.AddComponent(type);
            }
            field.SetValue(owner, component);
            return made;
        }

        static string Label(string name) => name.EndsWith("Button") ? name.Substring(0, name.Length - "Button".Length) : name;
    }
}
