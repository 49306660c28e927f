/*
 * Builds a list of randomized bounty battles and shows them on a job board, where each battle's
 * position (0 to 4) sets its tier. A PlayerReachedJobBoardEvent opens the board. If the first
 * battle has no enemy hero name yet, GenerateNewJobs fills every BattleDefinition in battles with
 * a random enemy deck, skills, hero and rewards. RenderJobs then writes each battle's summary into
 * the matching child of jobBoardPanel. AcceptJob stores the chosen battle in currentJob and starts
 * it, and CompleteJob later pays out that job's rewards through heroMenu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JobBoardMenu : BaseGameSystem
{
    /// <summary>
    /// Position in this list sets the tier: the label, deck size, enemy skill count, life, rewards
    /// and loot chance all follow the index, and the same index picks the UI child of
    /// jobBoardPanel.
    /// </summary>
    public List<BattleDefinition> battles = new List<BattleDefinition>();
    public Transform jobBoardPanel;

    /// <summary>
    /// Names and sprites are picked independently, so any name can pair with any sprite.
    /// </summary>
    public List<string> enemyNames = new List<string>();
    public List<Sprite> enemySprites = new List<Sprite>();
    /// <summary>
    /// Pool for the single loot card a job can grant; GetValidRewards returns it directly.
    /// </summary>
    public List<Card> rewardCards = new List<Card>();

    /// <summary>
    /// Set by AcceptJob and read by CompleteJob; GenerateNewJobs resets it to null.
    /// </summary>
    public BattleDefinition currentJob;

    void Awake()
    {
        // LocalMapMenu.MoveToJobBoard publishes this event when the player's agent arrives at the
        // board.
        GC().Bus.Subscribe<PlayerReachedJobBoardEvent>(OnPlayerReachedJobBoard);
    }

    void OnPlayerReachedJobBoard(PlayerReachedJobBoardEvent gameEvent)
    {
        ShowJobBoard();
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }

    public void ShowJobBoard()
    {
        gameObject.SetActive(true);
        //If no battles saved
        if (battles[0].deck2.hero.GetCardName() == "")
        {
            GenerateNewJobs();
        }

        RenderJobs();
    }

    void RenderJobs()
    {
        foreach (BattleDefinition battle in battles)
        {
            // IndexOf gives the battle's position, which picks both the tier label and the panel
            // child written to.
            int index = battles.IndexOf(battle);

            string intensityText = "(Mild)";
            if (index == 1)
            {
                intensityText = "(Mean)";
            }
            if (index == 2)
            {
                intensityText = "(Dangerous)";
            }
            if (index == 3)
            {
                intensityText = "(Elite)";
            }
            if (index == 4)
            {
                intensityText = "(Nightmare)";
            }
            // The loot percentage shown is the tier base (index + 2) plus RewardModifier, the same
            // formula GenerateNewJobs rolls against; e.g. the Elite job (index 3) with a modifier
            // of 4 shows 9%.
            jobBoardPanel.GetChild(index).GetChild(0).GetComponent<Text>().text = battle.playerName2 + " " + intensityText + "\nGold: " + battle.goldRewarded + " XP: " + battle.xpRewarded + " Loot: " + (index + 2 + RewardModifier()) + "%";
        }
    }

    public void CompleteJob()
    {
        // Rewards come from currentJob as generated; cardsRewarded holds at most one card.
        MS().heroMenu.AddCards(currentJob.cardsRewarded, false);
        MS().heroMenu.AddGold(currentJob.goldRewarded);
        MS().heroMenu.AddXP(currentJob.xpRewarded);

    }

    public void AcceptJob(int index)
    {
        currentJob = battles[index];

        // The player's side is filled in at accept time from the deck builder's current hero deck
        // and equipped skills, so deck changes made before accepting are used.
        currentJob.deck1 = MS().heroMenu.deckBuilder.GetHeroDeck();
        currentJob.skillsInPlay1 = MS().heroMenu.deckBuilder.skillsEquipped;

        MS().campaignMenu.battleType = BattleType.Job;
        currentJob.StartBattle();
    }

    int RewardModifier()
    {
        // Adds one loot percentage point per 10 of balancingPercentage, rounded to the nearest
        // integer; e.g. 37 gives 3.7, which rounds to 4, while zero or negative values give 0.
        if (MS().heroMenu.balancingPercentage > 0)
        {
            return Mathf.RoundToInt(MS().heroMenu.balancingPercentage / 10f);
        }
        return 0;
    }

    public void GenerateNewJobs()
    {
        // Cleared because the BattleDefinitions it may point at are about to be overwritten.
        currentJob = null;

        foreach (BattleDefinition battle in battles)
        {
            int index = battles.IndexOf(battle);

            // The int overload of Random.Range excludes its upper bound, so boardInt runs from 1
            // to boardImages.Count - 1.
            battle.boardInt = Random.Range(1, CS().boardImages.Count);

            // Old cards, enemy skills and the enemy deck are cleared so the new draws replace the
            // previous job instead of adding to it.
            battle.cardsInPlay1.Clear();
            battle.cardsInPlay2.Clear();
            battle.skillsInPlay2.Clear();
            battle.deck2.startingCards.Clear();
            
            // A fresh skill list is built for each battle because picked skills are removed from
            // it.
            List<Card> allSkills = GetAllSkills();
            
            //Skills
            for (int i = 0; i < Mathf.Min(3, index); i++)
            {
                // Index 0 gets no skills, 1 gets one, 2 gets two, and 3 or higher get three. Each
                // pick is removed from the pool, so a battle never repeats a skill. The cast
                // relies on GetAllSkills returning only Skill cards.
                Skill skill = (Skill)allSkills[Random.Range(0, allSkills.Count)];

                battle.skillsInPlay2.Add(skill);
                allSkills.Remove(skill);
            }

            // Deck totals by tier: every tier gets 10 cards of cost 0 or 1 plus 8 of cost 2 (18).
            // Index 1 adds 4 of cost 3 (22), and index 2 and up add 3 more of cost 4 to 7 (25).
            // Cards are drawn with replacement, so duplicates are allowed.
            List<Card> lowCostCards = GetCardsOfCost(0);
            lowCostCards.AddRange(GetCardsOfCost(1));

            //10x low cost cards
            for (int i = 0; i < 10; i++)
            {
                Card lowCostCard = lowCostCards[Random.Range(0, lowCostCards.Count)];

                battle.deck2.startingCards.Add(lowCostCard);
            }

            List<Card> mediumCostCards = GetCardsOfCost(2);

            //8x medium cost cards
            for (int i = 0; i < 8; i++)
            {
                Card mediumCard = mediumCostCards[Random.Range(0, mediumCostCards.Count)];
                battle.deck2.startingCards.Add(mediumCard);
            }

            if (index >= 1)
            {
                List<Card> highCostCards = GetCardsOfCost(3);

                //4x high cost cards
                for (int i = 0; i < 4; i++)
                {
                    Card highCard = highCostCards[Random.Range(0, highCostCards.Count)];
                    battle.deck2.startingCards.Add(highCard);
                }
            }

            if (index >= 2)
            {
                List<Card> veryHighCostCards = GetCardsOfCost(4);
                veryHighCostCards.AddRange(GetCardsOfCost(5));
                veryHighCostCards.AddRange(GetCardsOfCost(6));
                veryHighCostCards.AddRange(GetCardsOfCost(7));


                //3x very high cost cards
                for (int i = 0; i < 3; i++)
                {
                    Card veryHighCard = veryHighCostCards[Random.Range(0, veryHighCostCards.Count)];
                    battle.deck2.startingCards.Add(veryHighCard);
                }

            }
            

            battle.deck2.hero.cardNames[0] = enemyNames[Random.Range(0, enemyNames.Count)];
            battle.playerName2 = battle.deck2.hero.cardNames[0];
            // Casts a number from 0 to the count of Race values minus one to Race.
            battle.deck2.hero.race[0] = (Race)Random.Range(0, System.Enum.GetValues(typeof(Race)).Length);
            battle.deck2.hero.sprites[0] = enemySprites[Random.Range(0, enemySprites.Count)];
            
            // Cleared before the loot roll so a job grants at most the one card added below.
            battle.cardsRewarded.Clear();

            if (index == 0)
            {
                // Enemy life grows with the hero's recorded total level; e.g. level 5 gives 20 to
                // 25 at the Mild tier, since Random.Range(15, 21) yields 15 to 20.
                battle.deck2.hero.initialLife = Random.Range(15, 21) + MS().heroMenu.GetRecordedHeroTotalLevel();
                battle.goldRewarded = Random.Range(5, 11);
                battle.xpRewarded = Random.Range(10, 21);

                // Random.Range(1, 101) yields 1 to 100, so this succeeds with a probability of (2
                // + modifier) percent; the higher tiers use 3 to 6 as their base.
                if (Random.Range(1, 101) <= (2+RewardModifier()))
                {
                    battle.cardsRewarded.Add(GetValidRewards()[Random.Range(0, GetValidRewards().Count)]);
                }
            }
            if (index == 1)
            {
                battle.deck2.hero.initialLife = Random.Range(30, 46) + MS().heroMenu.GetRecordedHeroTotalLevel();
                battle.goldRewarded = Random.Range(10, 21);
                battle.xpRewarded = Random.Range(20, 41);

                if (Random.Range(1, 101) <= (3+RewardModifier()))
                {
                    battle.cardsRewarded.Add(GetValidRewards()[Random.Range(0, GetValidRewards().Count)]);
                }
            }
            if (index == 2)
            {
                battle.deck2.hero.initialLife = Random.Range(45, 61) + (MS().heroMenu.GetRecordedHeroTotalLevel() * 2);
                battle.goldRewarded = Random.Range(20, 41);
                // XP is centred on 15 per recorded level, within plus or minus 10, with a floor of
                // 40; e.g. level 4 gives 50 to 70, while level 2 gives 20 to 40 and is raised to
                // 40.
                battle.xpRewarded = Mathf.Max(40, Random.Range((MS().heroMenu.GetRecordedHeroTotalLevel() * 15) - 10, (MS().heroMenu.GetRecordedHeroTotalLevel() * 15) + 11));

                if (Random.Range(1, 101) <= (4+RewardModifier()))
                {
                    battle.cardsRewarded.Add(GetValidRewards()[Random.Range(0, GetValidRewards().Count)]);
                }
            }
            if (index == 3)
            {
                battle.deck2.hero.initialLife = Random.Range(60, 81) + (MS().heroMenu.GetRecordedHeroTotalLevel() * 3);
                battle.goldRewarded = Random.Range(40, 61);
                battle.xpRewarded = Mathf.Max(80, Random.Range((MS().heroMenu.GetRecordedHeroTotalLevel() * 20) - 10, (MS().heroMenu.GetRecordedHeroTotalLevel() * 20) + 11));

                if (Random.Range(1, 101) <= (5+RewardModifier()))
                {
                    battle.cardsRewarded.Add(GetValidRewards()[Random.Range(0, GetValidRewards().Count)]);
                }
            }
            if (index == 4)
            {
                // The Nightmare tier doubles the Elite base life range (60–80 becomes 120–160) and
                // keeps the same 3-per-level bonus.
                battle.deck2.hero.initialLife = Random.Range(120, 161) + (MS().heroMenu.GetRecordedHeroTotalLevel() * 3);
                battle.goldRewarded = Random.Range(81, 109);
                battle.xpRewarded = Mathf.Max(130, Random.Range((MS().heroMenu.GetRecordedHeroTotalLevel() * 26) - 10, (MS().heroMenu.GetRecordedHeroTotalLevel() * 26) + 11));

                if (Random.Range(1, 101) <= (6+RewardModifier()))
                {
                    battle.cardsRewarded.Add(GetValidRewards()[Random.Range(0, GetValidRewards().Count)]);
                }
            }

        }
    }

    List<Card> GetValidRewards()
    {
        // Returns the rewardCards list itself, not a copy.
        return rewardCards;
    }

    List<Card> GetAllSkills()
    {
        List<Card> skills = new List<Card>();

        // Scans the arena's full card list. GetCardsOfCost skips skills, so the skill pool and the
        // cost buckets never overlap.
        foreach (Card card in MS().arenaMenu.allArenaCardsDeck.startingCards)
        {
            if (card is Skill)
            {
                skills.Add(card);
            }
        }

        return skills;
    }

    List<Card> GetCardsOfCost(int cost)
    {
        // Returns a new list on each call, so callers can add to it or remove from it without
        // touching the arena deck.
        List<Card> allCardsOfCost = new List<Card>();
        
        foreach (Card card in MS().arenaMenu.allArenaCardsDeck.startingCards)
        {
            if (card is Skill == false && card.manaCost == cost)
            {
                allCardsOfCost.Add(card);
            }
        }

        return allCardsOfCost;
    }

    public void InfoButtonPressed()
    {
        GC().Bus.Publish(new NotificationShownEvent("Earn coin and XP by completing bounty hunting jobs posted on the local board. The chance to earn loot increases with consecutive wins!"));
    }
    
}
