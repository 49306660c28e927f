using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Speaks once at the first enemy turn, again at 67% life, and again at 33% life; needs at least
/// three taunts.
/// </summary>
public class EnemyTauntsBattleAdjustment : BattleAdjustment
{
    public List<string> enemyTaunts = new List<string>();
    private int tauntCounter;
    private Player enemyPlayer;

    public override void InBattleAdjustment(Player player)
    {
        // A separate object under boardItems holds the subscriptions for this battle only; it is
        // destroyed at game end, and OnDestroy unsubscribes.
        GameObject newTauntObject = new GameObject
        {
            transform = { parent = CS().boardItems },
            name = "Enemy Taunts"
        };

        newTauntObject.AddComponent<EnemyTauntsBattleAdjustment>();
        newTauntObject.GetComponent<EnemyTauntsBattleAdjustment>().Setup(player,enemyTaunts);
    }

    public void Setup(Player player, List<string> taunts)
    {
        enemyPlayer = player;
        enemyTaunts.AddRange(taunts);
        tauntCounter = 0;

        GC().Bus.Subscribe<TurnStartedEvent>(OnTurnStarted);
        GC().Bus.Subscribe<GameEndedEvent>(OnGameEnd);
    }

    private void OnDestroy()
    {
        GC().Bus.Unsubscribe<TurnStartedEvent>(OnTurnStarted);
        GC().Bus.Unsubscribe<GameEndedEvent>(OnGameEnd);
    }

    private void OnGameEnd(GameEndedEvent gameEvent)
    {
        Destroy(gameObject);
    }

    private void OnTurnStarted(TurnStartedEvent gameEvent)
    {
        if (gameEvent.currentPlayer == enemyPlayer)
        {
            // The lowest threshold is checked first, so a big hit jumps straight to the last
            // taunt. The counter only rises, so each taunt plays at most once. For maxLife 30,
            // life 9 or less triggers the third taunt and 20 or less the second.
            if (tauntCounter <= 2 && enemyPlayer.GetHero().GetCurrentLife() <= 0.33f * enemyPlayer.GetHero().maxLife)
            {
                GC().Bus.Publish(new CharacterSpeaksEvent(enemyPlayer.GetHero(), enemyTaunts[2]));
                tauntCounter = 3;
            }
            else if (tauntCounter <= 1 && enemyPlayer.GetHero().GetCurrentLife() <= 0.67f * enemyPlayer.GetHero().maxLife)
            {
                GC().Bus.Publish(new CharacterSpeaksEvent(enemyPlayer.GetHero(), enemyTaunts[1]));
                tauntCounter = 2;
            }
            else if (tauntCounter <= 0)
            {
                GC().Bus.Publish(new CharacterSpeaksEvent(enemyPlayer.GetHero(), enemyTaunts[0]));
                tauntCounter = 1;
            }
        }
    }
}
