/*
 * Half a second after start, marks every battle before battleToSetup in its first containing quest
 * as complete and adds that quest to the available ones.
 */
using UnityEngine;

public class TestingControl : BaseGameSystem
{
	public BattleDefinition battleToSetup;

	private void Start()
	{
		LeanTween.delayedCall(0.5f, delegate ()
		{
			UnlockQuestForBattle(battleToSetup);
		});
	}
	void UnlockQuestForBattle(BattleDefinition battle)
	{
		foreach (QuestDefinition quest in MS().campaignMenu.questMenu.allQuests)
		{
			if (quest.battles.Contains(battle))
			{
				foreach (BattleDefinition blockingBattle in quest.battles)
				{
					if (blockingBattle != battle)
					{
						MS().campaignMenu.questMenu.CompleteBattle(blockingBattle);
					}
					else
					{
						MS().campaignMenu.questMenu.availableQuests.Add(quest);
						// Returning here leaves battles listed after the target unfinished.
						return;
					}
				}
				return;
			}
		}
	}

	private void Update()
	{

	}
}
