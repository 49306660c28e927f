/*
 * Runs a two-player match as bus-driven phases. Setup builds players and boards, game start draws
 * three cards each, and turns then cycle through BeginTurn, EndTurn and NextTurn. Each phase hands
 * its next step to ProcessTriggers, which resolves stacked abilities one at a time with a delay
 * and only then runs that step, so queued triggers finish before play moves on. A hero at zero
 * life ends the game once the stack is empty. Targeting events become attacks with possible
 * counter-attacks, or card casts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameControl : BaseGameSystem
{
    public bool testMode = false;
    public GameMode gameMode;
    public bool aiOnlyTestMode;
    public AIControl aIControl;
    /// <summary>
    /// Set during setup, and true only in Roguelike mode.
    /// </summary>
    public bool usingDelayZone = false;

    private GameState _gameState;
    public Player player1;
    public Player player2;

    private bool player1GoesFirst;
    private Player currentPlayer;

    private int roundCount;

    /// <summary>
    /// StackTrigger inserts at index 0 and ProcessTriggers takes from the end, so the first trigger
    /// stacked resolves first.
    /// </summary>
    private List<Ability> triggers = new List<Ability>();

    /// <summary>
    /// Continuation run once the trigger stack drains; a non-null action passed to ProcessTriggers
    /// replaces any pending one.
    /// </summary>
    private Action afterProcessTriggersAction;

    public GameEventBus.EventBus Bus = new GameEventBus.EventBus();

    public GameState GetGameState()
    {
        return _gameState;
    }

    public Player GetPlayer1()
    {
        return player1;
    }

    public Player GetPlayer2()
    {
        return player2;
    }

    public Player GetCurrentPlayer()
    {
        return currentPlayer;
    }

    public int GetCurrentRound()
    {
        return roundCount;
    }

    private void Start()
    {
        GC().Bus.Subscribe<SetupGameEvent>(OnSetupGame);
        GC().Bus.Subscribe<GameStartedEvent>(OnGameStarted);
        GC().Bus.Subscribe<PlayerTurnReadyEvent>(OnPlayerTurnReady);
        GC().Bus.Subscribe<PlayerPassTurnEvent>(OnPlayerPassTurn);
        GC().Bus.Subscribe<GameExitedEvent>(OnGameExited);
        GC().Bus.Subscribe<CardTargetedEvent>(OnCardTargeted);
    }

    /// <summary>
    /// Clears the triggers and the continuation so nothing from an earlier match stays pending,
    /// then takes the first player and the starting round from the event.
    /// </summary>
    private void OnSetupGame(SetupGameEvent gameEvent)
    {
        Debug.Log("setting up");
        _gameState = GameState.Setup;
        triggers.Clear();
        afterProcessTriggersAction = null;

        usingDelayZone = (gameMode == GameMode.Roguelike);

        player1GoesFirst = gameEvent.player1GoesFirst;
        currentPlayer = player1GoesFirst ? player1 : player2;
        roundCount = gameEvent.roundToStartOn;

        CS().ResetGame();
        player1.Reset();
        player2.Reset();

        player1.SetPlayerName(gameEvent.playerName1);
        player2.SetPlayerName(gameEvent.playerName2);

        // A null preconstructed deck falls back to the player's initial deck.
        player1.CreateHeroAndCards((gameEvent.preconDeck1 == null) ? player1.initialDeck : gameEvent.preconDeck1, gameEvent.shuffleDecks);
        player2.CreateHeroAndCards((gameEvent.preconDeck2 == null) ? player2.initialDeck : gameEvent.preconDeck2, gameEvent.shuffleDecks);

        // Scales player 2's hero by balancingPercentage: max life 30 at 20% adds 6 to initial
        // life, and armour 5 at 20% adds 1. InitialiseStats then applies the raised initial
        // values.
        player2.GetHero().initialLife += Mathf.RoundToInt(player2.GetHero().maxLife * gameEvent.balancingPercentage / 100f);
        player2.GetHero().initialArmour += Mathf.RoundToInt(player2.GetHero().initialArmour * gameEvent.balancingPercentage / 100f);
        player2.GetHero().InitialiseStats();

        player1.SetupBoardFromDeck(gameEvent.cardsInPlay1, gameEvent.skillsInPlay1, gameEvent.sigilsInPlay1);
        player2.SetupBoardFromDeck(gameEvent.cardsInPlay2, gameEvent.skillsInPlay2, gameEvent.sigilsInPlay2);

        // Optional hook, given player 2, that runs after both boards are set.
        gameEvent.gameSetupAction?.Invoke(player2);
    }

    private void OnGameStarted(GameStartedEvent gameEvent)
    {
        _gameState = GameState.Playing;
        // Waits 0.9 seconds, drains any triggers from setup, then draws the opening hands.
        LeanTween.delayedCall(0.9f, () => { ProcessTriggers(delegate { DrawInitialHands(); }); });
    }

    /// <summary>
    /// Three cards each, both players marked ready, then the first turn begins once triggers clear.
    /// </summary>
    private void DrawInitialHands()
    {
        player1.DrawACard();
        player1.DrawACard();
        player1.DrawACard();
        player2.DrawACard();
        player2.DrawACard();
        player2.DrawACard();
        GC().Bus.Publish(new HandsDrawnEvent());

        player1.SetReadyToBegin(true);
        player2.SetReadyToBegin(true);

        ProcessTriggers(delegate { BeginTurn(); });
    }

    private void BeginTurn()
    {
        CS().HighlightCards();

        currentPlayer.DrawACard();

        // AI-only test mode draws up to 60 more cards, bounded by the deck size read before the
        // loop.
        if (aiOnlyTestMode)
        {
            int draws_needed = currentPlayer.cardsInDeck.Count;

            for (int i = 0; i < Mathf.Min(60, draws_needed); i++)
                currentPlayer.DrawACard();
        }

        // In round 0 only the player going second draws an extra card.
        if (roundCount == 0)
        {
            if (player1GoesFirst && currentPlayer == player2)
            {
                currentPlayer.DrawACard();
            }
            else if (player1GoesFirst == false && currentPlayer == player1)
            {
                currentPlayer.DrawACard();
            }
        }

        // Resources are round + 1: round 0 gives 1, and round 11 or later gives 12 outside test
        // mode. Test mode has no cap.
        if (GC().testMode)
        {
            currentPlayer.ReplenishResources(roundCount + 1);
        }
        else
        {
            currentPlayer.ReplenishResources(Mathf.Min(12, Mathf.Max(0, roundCount + 1)));
        }

        // Turn-started grants characters their attack; both events come before ProcessTriggers so
        // any triggers they stack resolve before the turn is ready.
        Bus.Publish(new BeforeTurnStartedEvent(currentPlayer, roundCount));
        Bus.Publish(new TurnStartedEvent(currentPlayer, roundCount));

        ProcessTriggers(delegate { ContinueBeginTurn(); });
    }

    private void ContinueBeginTurn()
    {
        GC().Bus.Publish(new PlayerTurnReadyEvent(currentPlayer));
    }

    private void OnPlayerTurnReady(PlayerTurnReadyEvent gameEvent)
    {
        CS().HighlightCards();

        // Player 2 is always driven by the AI; player 1 only ends its turn automatically in
        // AI-only test mode.
        if (gameEvent.player == player2)
        {
            aIControl.TakeTurn(currentPlayer);
        }
        else
        {
            if (aiOnlyTestMode)
                StartCoroutine(AutoEndTurn());
        }
    }

    /// <summary>
    /// EndTurn runs after the end of the frame rather than inside the PlayerTurnReady publication.
    /// </summary>
    private System.Collections.IEnumerator AutoEndTurn()
    {
        yield return new WaitForEndOfFrame();

        EndTurn();
    }

    private void OnPlayerPassTurn(PlayerPassTurnEvent gameEvent)
    {
        EndTurn();
    }

    private void EndTurn()
    {
        Bus.Publish(new TurnEndedEvent(currentPlayer, roundCount));

        // A card delayed in an earlier round is discarded at turn end; one delayed this round
        // stays.
        if(currentPlayer.delayedCard && currentPlayer.roundDelayed < GetCurrentRound())
        {
            currentPlayer.DiscardCard(currentPlayer.delayedCard);
        }

        ProcessTriggers(delegate { NextTurn(); });
    }

    /// <summary>
    /// The round count rises when control returns to whichever player went first. With player 1
    /// first, the switch from player 2 back to player 1 increments it and publishes
    /// RoundCompletedEvent.
    /// </summary>
    private void NextTurn()
    {
        if (player1GoesFirst)
        {
            if (currentPlayer == player1)
            {
                currentPlayer = player2;
            }
            else
            {
                currentPlayer = player1;
                roundCount++;
                GC().Bus.Publish(new RoundCompletedEvent());
            }
        }
        else if (currentPlayer == player1)
        {
            currentPlayer = player2;
            roundCount++;
            GC().Bus.Publish(new RoundCompletedEvent());
        }
        else
        {
            currentPlayer = player1;
        }

        BeginTurn();
    }

    public void StackTrigger(Ability trigger)
    {
        triggers.Insert(0, trigger);
    }

    /// <summary>
    /// Resolves one trigger, then schedules itself again after DelayBetweenActions (0.15 s in
    /// AI-only test mode). Triggers stacked during resolution join the queue.
    /// </summary>
    public void ProcessTriggers(Action action = null)
    {
        if(action != null)
        {
            afterProcessTriggersAction = action;
        }

        // With the stack empty, hero death is checked first, and player 1 losing wins precedence
        // when both heroes are dead. The continuation is cleared before it is called, so it can
        // set a new one.
        if (triggers.Count == 0)
        {
            GC().Bus.Publish(new AllTriggersResolvedEvent());

            if (player1.GetHero().GetCurrentLife() <= 0)
            {
                EndGame(false, false);
                return;
            }
            if (player2.GetHero().GetCurrentLife() <= 0)
            {
                EndGame(true, false);
                return;
            }
            if (afterProcessTriggersAction != null)
            {
                Action a = afterProcessTriggersAction;
                afterProcessTriggersAction = null;
                a();
                return;
            }
            if (currentPlayer == player1)
            {
                try
                {
                    CS().HighlightCards();
                }
                catch (Exception e) { Debug.LogError(e); }

            }
        }
        else
        {
            // Exceptions from a trigger are logged and the loop still continues to the next one.
            Ability triggerToResolve = triggers[triggers.Count - 1];
            triggers.RemoveAt(triggers.Count - 1);
            try
            {
                triggerToResolve.OnTriggerToFire(new TriggeredAbilityToFireEvent(triggerToResolve));
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }

            LeanTween.delayedCall((aiOnlyTestMode) ? 0.15f: DelayBetweenActions(), delegate {
                ProcessTriggers(null);
            });
        }
    }

    /// <summary>
    /// Only the first call has effect; the health difference is the absolute gap between the two
    /// heroes' life.
    /// </summary>
    public void EndGame(bool p1win, bool surrendered)
    {
        if (_gameState != GameState.GameOver)
        {
            _gameState = GameState.GameOver;
            if (p1win)
            {
                Debug.Log("Player 1 won!");
            }
            else
            {
                Debug.Log("Player 1 lost!");
            }

            int healthDifference = Mathf.Abs(GC().player1.GetHero().GetCurrentLife() - GC().player2.GetHero().GetCurrentLife());

            Bus.Publish(new GameEndedEvent(p1win, roundCount, surrendered, healthDifference, GC().player1.GetHero().GetCurrentLife()));
        }
    }

    public bool TriggersOnStack()
    {
        return (triggers.Count > 0);
    }
    private void OnGameExited(GameExitedEvent gameExitedEvent)
    {
        _gameState = GameState.Menu;
        CS().ResetGame();
        player1.Reset();
        player2.Reset();
    }

    /// <summary>
    /// The defender strikes back unless it has PreventAttack or the attacker is Unattackable. It
    /// uses its own damage type, or its weapon's for a Hero, as a delayed-death counter-attack hit.
    /// Returns whether it struck.
    /// </summary>
    public bool PerformPossibleCounterAttack(Character attacker, Character defender)
    {
        if (defender.GetEffectsOfType<PreventAttack>().Count <= 0 && attacker.GetEffectsOfType<Unattackable>().Count == 0)
        {
            DamageType damageType = defender.attackDamageType;
            if (defender is Hero && defender.controllingPlayer.currentWeapon)
            {
                damageType = defender.controllingPlayer.currentWeapon.damageType;
            }
            attacker.TakeDamageFrom(defender, defender.GetCurrentAttack(), damageType, null, true, true);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Dispatch order: a source that is its player's delayed card with a delayed ability is cast;
    /// other Characters attack; Castables and Skills are cast at the target.
    /// </summary>
    private void OnCardTargeted(CardTargetedEvent gameEvent)
    {
        if(gameEvent.sourceCard.GetDelayedAbility() != null && gameEvent.sourceCard.controllingPlayer.delayedCard == gameEvent.sourceCard)
        {
            gameEvent.sourceCard.controllingPlayer.CastCard(gameEvent.sourceCard, gameEvent.targetCard, true);
        }
        else if(gameEvent.sourceCard is Character)
        {
            ((Character)gameEvent.sourceCard).SetAttacksRemainingThisTurn(((Character)gameEvent.sourceCard).GetAttacksRemainingThisTurn() - 1);
            // Both cards are treated as Characters here; the attacker's remaining attacks have
            // already dropped by one.
            Character target = ((Character)gameEvent.targetCard);
            Character attacker = ((Character)gameEvent.sourceCard);
            bool wasCounterAttacked = false;

            // cant counter attack with bows
            if (!(target is Hero && target.controllingPlayer.currentWeapon != null && target.controllingPlayer.currentWeapon.isRanged))
            {
                // cant counter attack with bows
                if (!(attacker is Hero && gameEvent.sourceCard.controllingPlayer.currentWeapon != null && attacker.controllingPlayer.currentWeapon.isRanged))
                {
                    // No counter-attack happens if either side is a Hero holding a ranged weapon.
                    wasCounterAttacked = PerformPossibleCounterAttack(attacker, target);
                }
            }

            // actual attack
            DamageType damageType = attacker.attackDamageType;

            // An attacking Hero deals its weapon's damage type.
            if (attacker is Hero && attacker.controllingPlayer.currentWeapon)
            {
                damageType = attacker.controllingPlayer.currentWeapon.damageType;
            }
            // Both hits use delayedDeath, so death is checked only after both land, by the
            // CheckDeath calls below.
            target.TakeDamageFrom(attacker, attacker.GetCurrentAttack(), damageType, null, true, false);
            // An attacking Hero's weapon always loses duration. A defending Hero's weapon loses
            // duration, passed true, only when it counter-attacked.
            if(wasCounterAttacked)
            {
                if(attacker is Hero && attacker.controllingPlayer.currentWeapon)
                {
                    attacker.controllingPlayer.currentWeapon.ReduceDuration(false);
                }
                if (target is Hero && target.controllingPlayer.currentWeapon)
                {
                    target.controllingPlayer.currentWeapon.ReduceDuration(true);
                }
            }
            else
            {
                if (attacker is Hero && attacker.controllingPlayer.currentWeapon)
                {
                    attacker.controllingPlayer.currentWeapon.ReduceDuration(false);
                }
            }

            attacker.CheckDeath();
            target.CheckDeath();

        }
        else if(gameEvent.sourceCard is Castable)
        {
            gameEvent.sourceCard.controllingPlayer.CastCard(gameEvent.sourceCard, gameEvent.targetCard, true);
        }
        else if(gameEvent.sourceCard is Skill)
        {
            gameEvent.sourceCard.controllingPlayer.CastCard(gameEvent.sourceCard, gameEvent.targetCard, true);
        }
    }

    /// <summary>
    /// The delay shrinks as the speed slider rises: slider 0.4 gives 1.0 second.
    /// </summary>
    public float DelayBetweenActions()
    {
        return 1.4f - MS().optionsMenu.gameSpeedSlider.value;
    }
}
