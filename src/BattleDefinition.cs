using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Data for one battle. The arena rewrites the ID, decks, skills, board and first player before
/// each match.
/// </summary>
public class BattleDefinition : BaseGameSystem
{
    [Header("Setup")]
    public string battleID;
    public LocationID locationID;
    public int boardInt;
    public PreconDeck deck1;
    public PreconDeck deck2;
    public bool player1GoesFirst;
    public string playerName1;
    public string playerName2;
    public bool shuffleDecks;
    public int roundToStartOn;
    public List<string> battleNames = new List<string>();
    public List<Card> cardsInPlay1 = new List<Card>();
    public List<Card> cardsInPlay2 = new List<Card>();
    public List<Card> skillsInPlay1 = new List<Card>();
    public List<Card> skillsInPlay2 = new List<Card>();
    public List<Card> sigilsInPlay1 = new List<Card>();
    public List<Card> sigilsInPlay2 = new List<Card>();
    public CutSceneDialogue preMatchCutScenePrefab;
    public List<string> preMatchSummaries = new List<string>();
    public CutSceneDialogue postMatchCutScenePrefab;
    public List<string> postMatchSummaries = new List<string>();

    [Header("Rewards")]
    public int xpRewarded;
    public int goldRewarded;
    public List<QuestDefinition> questsUnlocked = new List<QuestDefinition>();
    public List<Card> cardsRewarded = new List<Card>();

    [Header("Misc")]
    public List<CraftingRecipe> craftingRecipes = new List<CraftingRecipe>();
    public int recommendedHeroLevel;
    public List<Card> prerequisiteCards = new List<Card>();
    
    [NonSerialized]public Action<Player> gameSetupAction;

    public void StartBattle()
    {
        // The hook is attached only in Campaign mode; arena battles run in Arena mode and skip it.
        if (GC().gameMode == GameMode.Campaign && GetComponent<BattleAdjustment>())
        {
            // Stored so game setup can call it with a Player.
            gameSetupAction = GetComponent<BattleAdjustment>().InBattleAdjustment;
        }
        
        MS().StartCardGame(this);
        // Spaces become underscores because Firebase Analytics event names allow none, e.g.
        // "start_battle_arena3".
        AC().LogEvent($"start_battle_{battleID.Replace(" ", "_")}");
    }

    public string GetBattleName()
    {
        if (battleNames.Count > 0)
        {
            // The key is battleID plus "BattleName", with the first listed name as the fallback.
            return MS().GetLocalizedString(battleID+"BattleName",battleNames[0]);   
        }
        else
            return MS().GetLocalizedString(battleID+"BattleName");
    }

    public bool IsBattleAvailable()
    {
        return MS().campaignMenu.questMenu.IsBattleAvailable(this);
    }

    public string GetPreMatchSummary()
    {
        return MS().GetLocalizedString(battleID + "BattleIntroSummary");
    }
    
    public string GetPostMatchSummary()
    {
        return MS().GetLocalizedString(battleID + "BattleOutroSummary");
    }

    /// <summary>
    /// Returns the first quest whose battles include this one, or null if none does.
    /// </summary>
    public QuestDefinition GetQuest()
    {
        foreach (QuestDefinition quest in MS().campaignMenu.questMenu.allQuests)
        {
            if (quest.battles.Contains(this))
            {
                return quest;
            }
        }

        return null;
    }
}
