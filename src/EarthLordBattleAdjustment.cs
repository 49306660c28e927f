using System.Collections.Generic;
using UnityEngine;

public class EarthLordBattleAdjustment : BattleAdjustment
{

    public override void AdjustBattle(BattleDefinition battle)
    {
        // Boss life gains 5 per completed season, e.g. 2 seasons adds 10.
        battle.deck2.hero.SetCurrentLife(battle.deck2.hero.initialLife + MS().rogueLikeMenu.rogueLikeMap.seasonsCompleted * 5);

        List<Card> allRelevantCards = MS().rogueLikeMenu.rogueLikeDeckMenu.GetAllCardsForLevel(1);

        // Iterate a copy so that removing skills and sigils does not break the enumeration.
        foreach (var card in allRelevantCards.ToArray())
        {
            if (card is Skill || card is Sigil)
                allRelevantCards.Remove(card);
        }

        // Adds 18 random level-1 cards, duplicates allowed, to the existing deck.
        for (int i = 0; i < 18; i++)
        {
            battle.deck2.startingCards.Add(allRelevantCards[UnityEngine.Random.Range(0, allRelevantCards.Count)]);
        }        
    }

    public override void InBattleAdjustment(Player player)
    {
        // Life and armour each gain 5 per season; life is set explicitly after InitialiseStats.
        player.GetHero().initialLife += MS().rogueLikeMenu.rogueLikeMap.seasonsCompleted * 5;
        player.GetHero().initialArmour += MS().rogueLikeMenu.rogueLikeMap.seasonsCompleted * 5;
        player.GetHero().InitialiseStats();
        player.GetHero().SetCurrentLife(player.GetHero().initialLife);
    }

}
