using System.Collections.Generic;
using UnityEngine;

public class HydraBattleAdjustment : BattleAdjustment
{
    public override void AdjustBattle(BattleDefinition battle)
    {
        // Boss life gains 3 per completed season.
        battle.deck2.hero.SetCurrentLife(battle.deck2.hero.initialLife + MS().rogueLikeMenu.rogueLikeMap.seasonsCompleted * 3);

        List<Card> allRelevantCards = MS().rogueLikeMenu.rogueLikeDeckMenu.GetAllCardsForLevel(1);

        foreach (var card in allRelevantCards.ToArray())
        {
            if (card is Skill || card is Sigil)
                allRelevantCards.Remove(card);
        }

        // Adds 20 random level-1 non-skill, non-sigil cards, duplicates allowed.
        for (int i = 0; i < 20; i++)
        {
            battle.deck2.startingCards.Add(allRelevantCards[UnityEngine.Random.Range(0, allRelevantCards.Count)]);
        }      
    }

    public override void InBattleAdjustment(Player player)
    {
        // Each creature already in play gains 4 life per season, then its stats are reset to take
        // it.
        foreach (Creature creature in player.cardsInPlay)
        {
            creature.initialLife += MS().rogueLikeMenu.rogueLikeMap.seasonsCompleted * 4;
            creature.InitialiseStats();
        }
            
        // The hero gets the same 3-per-season bonus as in AdjustBattle.
        player.GetHero().initialLife += MS().rogueLikeMenu.rogueLikeMap.seasonsCompleted * 3;
        player.GetHero().InitialiseStats();
        player.GetHero().SetCurrentLife(player.GetHero().initialLife);
    }
}
