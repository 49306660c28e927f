// Shared fixture: each test starts from a clean world (engine, store, PlayerPrefs file, language,
// random seed), builds the main scene with the host's own builder and steps the player loop itself.
// The helpers act as the player does: pointer events to the game's objects, the buttons' handlers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class World : IDisposable
{
    protected readonly List<string> Log = new List<string>();
    readonly string prefsFile = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".json");
    protected CentralControl CC;
    protected MenuSystem MS => CC.ms;
    protected GameControl GC => CC.gc;
    protected HeroMenu Hero => CC.ms.heroMenu;
    protected Player P1 => CC.gc.player1;
    protected Player P2 => CC.gc.player2;
    protected readonly List<string> Notices = new List<string>();
    protected GameEndedEvent Ended;
    protected bool Exited;
    bool myTurn, cutsceneEnded;

    protected World()
    {
        PlayerLoop.Reset();
        Store.StoreFront.ResetForTest();
        Environment.SetEnvironmentVariable("GAME_PREFS_FILE", prefsFile);
        PlayerPrefs.Reload();
        I2.Loc.LocalizationManager.CurrentLanguage = null;
        UnityEngine.Random.InitState(7);
        Debug.logged += Log.Add;
        MainSceneBuilder.RegisterScenes();
    }

    public void Dispose()
    {
        Debug.logged -= Log.Add;
        File.Delete(prefsFile);
    }

    /// <summary>Loads the main scene (or the boot scene, which goes on to it) and lets it start.</summary>
    protected void Start(bool fromBoot = false)
    {
        SceneManager.LoadScene(fromBoot ? 0 : 1);
        Run(fromBoot ? 3 : 1);
        CC = UnityEngine.Object.FindObjectOfType<CentralControl>();
        GC.Bus.Subscribe<PlayerTurnReadyEvent>(e => myTurn = e.player == P1);
        GC.Bus.Subscribe<GameEndedEvent>(e => { Ended = e; myTurn = false; });
        GC.Bus.Subscribe<GameExitedEvent>(e => Exited = true);
        GC.Bus.Subscribe<CutSceneEndedEvent>(e => cutsceneEnded = true);
        GC.Bus.Subscribe<NotificationShownEvent>(e => Notices.Add(e.notificationText));
    }

    /// <summary>A restart: everything goes, the scene is built again over the same PlayerPrefs file.</summary>
    protected void Restart()
    {
        PlayerLoop.Reset();
        PlayerPrefs.Reload();
        MainSceneBuilder.RegisterScenes();
        Start();
    }

    protected static void Run(float seconds) => PlayerLoop.Run(seconds);

    /// <summary>Steps the loop until the condition holds; fails after maxSeconds of game time.</summary>
    protected static void RunUntil(Func<bool> done, float maxSeconds, string what)
    {
        for (float t = 0; !done(); t += 0.1f)
        {
            Assert.True(t < maxSeconds, "timed out waiting for " + what);
            PlayerLoop.Run(0.1f);
        }
    }

    protected void NoExceptions() => Assert.DoesNotContain(Log, l => l.StartsWith("Exception:") || l.StartsWith("Error:"));

    protected string Notice => MS.notificationMenu.isActiveAndEnabled ? MS.notificationMenu.notificationText.text : null;

    protected static void Click(Component c)
    {
        foreach (var h in c.GetComponents<IPointerClickHandler>()) h.OnPointerClick(new PointerEventData(null));
    }

    /// <summary>Lines typed at the start, through the host's command reader; returns what it printed.</summary>
    protected static string Typed(params string[] lines)
    {
        var output = new StringWriter();
        var commands = new Commands(output);
        foreach (var line in lines) commands.Run(line);
        return output.ToString();
    }

    /// <summary>Two taps within the double-tap window.</summary>
    protected static void DoubleTap(Component c)
    {
        Click(c);
        PlayerLoop.Step();
        Click(c);
        PlayerLoop.Step();
    }

    protected static CardCanvas CanvasOf(Transform panel, string cardID) =>
        panel.GetComponentsInChildren<CardCanvas>().First(c => c.cardRepresented && c.cardRepresented.uniqueID == cardID);

    // ---- campaign

    /// <summary>Clicks through the cutscene shown, a step each 3 s, until it ends.</summary>
    protected void WatchCutscene()
    {
        cutsceneEnded = false;
        RunUntil(() => { if (!cutsceneEnded) { Run(3); Click(MS.csc); } return cutsceneEnded; }, 60, "the cutscene's end");
        Run(1);
    }

    /// <summary>Slot 0: a hero named and saved, the intro watched.</summary>
    protected void CreateHero(string name = "Arin")
    {
        Start();
        MS.mainMenu.PlayGame();
        Run(0.5f);
        MS.characterCreationMenu.nameField.text = name;
        MS.characterCreationMenu.Confirm();
        Run(0.5f);
    }

    /// <summary>A new hero who has taken Warrior level 1 and its first card of each choice.</summary>
    protected void NewWarrior()
    {
        CreateHero();
        WatchCutscene();
        Hero.heroClassMenu.levelPanel.OnClick();
        Run(0.5f);
        while (Hero.cardChoiceMenu.activeSelf)
        {
            Click(Hero.cardChoicePanel.GetComponentsInChildren<CardCanvas>().First());
            Hero.ConfirmCardChoice();
            Run(0.5f);
        }
    }

    /// <summary>From the world map into Port Haven's local map.</summary>
    protected LocalMapMenu EnterPortHaven()
    {
        MS.ShowCampaignMenu();
        Run(0.5f);
        Click(MS.campaignMenu.worldMapControl.GetMapLocationByID(LocationID.PortHaven));
        Run(0.5f);
        MS.locationMenu.EnterLocation();
        Run(1.5f);
        return MS.campaignMenu.localMapMenu;
    }

    // ---- battle: player 1's hand, moved by pointer events to the card canvases

    /// <summary>A hand card dragged up onto the board, or a board card dragged from source to target.</summary>
    protected void Drag(Card card, Card target = null)
    {
        Component from = P1.cardsInHand.Contains(card) ? (Component)CC.cs.GetCardCanvasForCard(card) : CC.cs.GetCardOnBoardCanvasForCard(card);
        var e = new PointerEventData(null);
        Input.SetMouseButton(0, true);
        foreach (var h in from.GetComponents<IPointerDownHandler>()) h.OnPointerDown(e);
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        Run(0.5f); // held while the hand settles and the card follows the pointer
        if (target != null)
            foreach (var h in CC.cs.GetCardOnBoardCanvasForCard(target).GetComponents<IPointerEnterHandler>()) h.OnPointerEnter(e);
        Input.SetMouseButton(0, false);
        foreach (var h in from.GetComponents<IPointerUpHandler>()) h.OnPointerUp(e);
        Run(1.5f);
        RunUntil(() => !GC.TriggersOnStack(), 30, "triggers");
    }

    protected void WaitForMyTurn() => RunUntil(() => myTurn && !GC.TriggersOnStack() || Ended != null, 120, "player 1's turn");

    protected void EndTurn()
    {
        myTurn = false;
        Click(UnityEngine.Object.FindObjectOfType<GameUISystem>().endTurnButton);
    }

    /// <summary>
    /// Player 1's turns until the game ends: each playable card is played (target: the enemy hero),
    /// each attacker attacks a guard, else the strongest creature it kills and survives, else the
    /// enemy hero, then End Turn. Waits for the exit.
    /// </summary>
    protected void PlayBattle()
    {
        while (Ended == null)
        {
            WaitForMyTurn();
            Assert.True(GC.GetCurrentRound() < 60, "the battle stalled (both decks spent, no fatigue)");
            var foe = P1.GetOpponent();
            foreach (var card in P1.cardsInHand.Concat(P1.skills).ToList())
                if (Ended == null && (CC.cs.CanDragCard(card) || CC.cs.CanSelectSourceCard(card)))
                    Drag(card, foe.GetHero());
            foreach (var attacker in P1.cardsInPlay.Cast<Character>().Append(P1.GetHero()).ToList())
            {
                if (Ended != null || !attacker || !attacker.CanAttackThisTurn() || attacker.GetCurrentAttack() <= 0) continue;
                var foes = foe.cardsInPlay.Cast<Character>().Where(c => c.CanBeAttackedBy(attacker)).OrderByDescending(c => c.GetCurrentAttack()).ToList();
                var target = foes.FirstOrDefault(c => c.GetEffectsOfType<Guard>().Count > 0)
                    ?? foes.FirstOrDefault(c => c.GetCurrentLife() <= attacker.GetCurrentAttack() && c.GetCurrentAttack() < attacker.GetCurrentLife()) ?? (Character)foe.GetHero();
                if (target.CanBeAttackedBy(attacker)) Drag(attacker, target);
            }
            if (Ended == null) EndTurn();
        }
        RunUntil(() => Exited, 10, "the game's exit");
    }
}
