using System.Collections.Generic;
using UnityEngine;

public class FireLordBattleAdjustment : BattleAdjustment
{
    /// <summary>
    /// When testing is set, the boss deck gets no random cards.
    /// </summary>
    public bool testing;
    public Card iceGuide;

    public override void AdjustBattle(BattleDefinition battle)
    {
        // Boss life gains 10 per completed season, e.g. 2 seasons adds 20.
        battle.deck2.hero.SetCurrentLife(battle.deck2.hero.initialLife + MS().rogueLikeMenu.rogueLikeMap.seasonsCompleted * 10);

        // Player 1 always starts with iceGuide in play.
        battle.cardsInPlay1.Add(iceGuide);

        if(!testing)
        {
            List<Card> allRelevantCards = MS().rogueLikeMenu.rogueLikeDeckMenu.GetAllCardsForLevel(1);

            foreach (var card in allRelevantCards.ToArray())
            {
                if (card is Skill || card is Sigil)
                    allRelevantCards.Remove(card);
            }

            // Adds 18 random level-1 non-skill, non-sigil cards, duplicates allowed.
            for (int i = 0; i < 18; i++)
            {
                battle.deck2.startingCards.Add(allRelevantCards[UnityEngine.Random.Range(0, allRelevantCards.Count)]);
            }
        }
    }

    public override void InBattleAdjustment(Player player)
    {
        // Matches the 10-per-season bonus set before the battle; life is set explicitly after
        // InitialiseStats.
        player.GetHero().initialLife += MS().rogueLikeMenu.rogueLikeMap.seasonsCompleted * 10;
        player.GetHero().InitialiseStats();
        player.GetHero().SetCurrentLife(player.GetHero().initialLife);
    }
}
