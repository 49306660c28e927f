/*
 * Quest data: display names, an ID, an ordered list of battles and a main-line flag, with
 * availability decided from the quest menu's progress.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuestDefinition : BaseGameSystem {

    public List<string> questNames = new List<string>();

    public string questID;
    public List<BattleDefinition> battles = new List<BattleDefinition>();

    public bool mainQuestLine = false;

    /// <summary>
    /// The first name is the display name; a quest with no names gives null.
    /// </summary>
    public string GetQuestName() {
        if(questNames.Count > 0) {
            return questNames[0];
        } else {
            return null;
        }
    }

    /// <summary>
    /// A quest is complete when it is available and none of its battles is still available. An
    /// available quest with no battles counts as complete.
    /// </summary>
    public bool IsQuestComplete() {
        if(MS().campaignMenu.questMenu.IsQuestAvailable(this)) {
            foreach(BattleDefinition battle in battles) {
                if(battle.IsBattleAvailable()) {
                    return false;
                }
            }
        } else {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Battles of the hidden quest stay open until won, in any order. Other battles unlock in list
    /// order: for battles A, B, C, B is available only if A is completed and B is not. A battle
    /// outside this quest gives false.
    /// </summary>
    public bool IsBattleAvailable(BattleDefinition battle) {
        if(MS().campaignMenu.questMenu.hiddenQuest.battles.Contains(battle)) {
            return !MS().campaignMenu.questMenu.HasCompletedBattle(battle);
        }
        if (battles.Contains(battle)) {
            foreach (BattleDefinition b in battles) {
                if (b != battle) {
                    if (!MS().campaignMenu.questMenu.HasCompletedBattle(b)) {
                        return false;
                    }
                } else {
                    return !MS().campaignMenu.questMenu.HasCompletedBattle(b);
                }
            }
        }
        return false;
    }

}
