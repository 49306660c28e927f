/*
 * Keeps campaign quest progress in memory and draws it as a list. LoadQuests rebuilds available
 * quests and completed battles from saved IDs, then adds any quest unlocked by a completed battle.
 * CompleteBattle records a battle, unlocks its quests, saves and redraws. SaveProgress writes into
 * savedProgress, so LoadQuests must run first, and DrawQuests rebuilds every row whenever a quest
 * expands or collapses or the completed filter changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class QuestMenu : BaseGameSystem {

    public List<QuestDefinition> allQuests = new List<QuestDefinition>();
    public List<QuestDefinition> availableQuests = new List<QuestDefinition>();
    /// <summary>
    /// Quests whose rows are open; this is view state only and is never saved.
    /// </summary>
    public List<QuestDefinition> expandedQuests = new List<QuestDefinition>();
    public List<BattleDefinition> completedBattles = new List<BattleDefinition>();

    public Transform questSlotsPanel;
    public QuestEntry questEntryPrefab;
    public EncounterEntry encounterEntryPrefab;

    /// <summary>
    /// Never drawn as a row and skipped by the quest loop of CanEnterLocation. Its battles stay
    /// available until won, in any order.
    /// </summary>
    public QuestDefinition hiddenQuest;

    public SavedProgress savedProgress;

    private bool showingQuestPanel = false;

    public Button shopButton;
    public Button craftButton;
    public Button showCompletedToggleButton;

    public Text titleText;

    private bool showCompletedQuests = false;

    // Start is called before the first frame update
    void Start() {
        GC().Bus.Subscribe<QuestEntryExpandedEvent>(OnQuestEntryExpanded);
        GC().Bus.Subscribe<QuestEntryCollapsedEvent>(OnQuestEntryCollapsed);
        GC().Bus.Subscribe<EncounterEntryTappedEvent>(OnEncounterEntryTapped);
        HideQuestPanel();
    }

    public QuestDefinition GetQuestByString(string questString) {
        foreach(QuestDefinition qd in allQuests) {
            if(qd.questID == questString) {
                return qd;
            }
        }
        return null;
    }

    /// <summary>
    /// Searches only battles listed under some quest in allQuests and returns the first match by
    /// ID, or null.
    /// </summary>
    public BattleDefinition GetBattleByString(string battleString) {
        foreach (QuestDefinition qd in allQuests) {
            foreach(BattleDefinition battle in qd.battles) {
                if(battle.battleID == battleString) {
                    return battle;
                }
            }
        }
        return null;
    }

    public void LoadQuests() {

        availableQuests.Clear();
        expandedQuests.Clear();
        completedBattles.Clear();

        // A null result starts a new game with the single quest journeytotheinn and the PortHaven
        // location.
        savedProgress = SavedProgress.CreateFromJSONString(SC().saveProgress.questSavedProgress);
        if(savedProgress == null) {
            savedProgress = new SavedProgress();
            savedProgress.questStringsAvailable.Add("journeytotheinn");
            savedProgress.currentLocationString = LocationID.PortHaven.ToString();
        }

        // Quest IDs with no match in allQuests are skipped.
        foreach(string questString in savedProgress.questStringsAvailable) {
            QuestDefinition qd = GetQuestByString(questString);
            if(qd) {
                availableQuests.Add(qd);
            }
        }

        foreach(string battleString in savedProgress.battleStringsCompleted) {
            BattleDefinition bd = GetBattleByString(battleString);
            // Saved IDs with no matching battle are skipped.
            if(bd) {
                completedBattles.Add(bd);
            }
        }

        // Unlocks are re-derived from completed battles, so a quest unlocked by a saved battle is
        // available even if its ID is missing from the saved list.
        CheckIfAnyQuestsShouldBeOpened();

        RenderQuests();

    }

    void CheckIfAnyQuestsShouldBeOpened() {
        foreach(QuestDefinition q in allQuests) {
            foreach(BattleDefinition b in q.battles) {
                if(completedBattles.Contains(b)) {
                    foreach(QuestDefinition unlockedQuest in b.questsUnlocked) {
                        if(!availableQuests.Contains(unlockedQuest)) {
                            availableQuests.Add(unlockedQuest);
                        }
                    }
                }
            }
        }
    }

    public void RenderQuests() {
        // Every full render starts in the open-only view.
        showCompletedQuests = false;
        DrawQuests();
    }

    void DrawQuests() {

        foreach (Transform childTransform in questSlotsPanel) {
            Destroy(childTransform.gameObject);
        }

        int numCellsRendered = 0;

        // OrderBy is stable, so rows are sorted by the main-line flag first and by name within
        // each group: main quests Alpha and Beta, then side quest Gamma. Completed quests show
        // only when the toggle is on. Each expanded quest is followed by one row for every battle
        // that is completed or available.
        foreach(QuestDefinition q in availableQuests.OrderBy(x => x.GetQuestName()).OrderBy(x => !x.mainQuestLine)) {
            if(showCompletedQuests || !q.IsQuestComplete()) {
                if(q != hiddenQuest) {
                    GameObject newQuestEntry = Instantiate(questEntryPrefab.gameObject, questSlotsPanel);
                    newQuestEntry.GetComponent<QuestEntry>().RenderQuest(q, expandedQuests.Contains(q));
                    numCellsRendered++;
                    if (expandedQuests.Contains(q)) {
                        foreach (BattleDefinition b in q.battles) {
                            if (HasCompletedBattle(b) || IsBattleAvailable(b)) {
                                GameObject encounterEntry = Instantiate(encounterEntryPrefab.gameObject, questSlotsPanel);
                                encounterEntry.GetComponent<EncounterEntry>().Render(b);
                                numCellsRendered++;
                            }
                        }
                    }
                }
            }
        }

        // Each row is 70 units tall, so two quests with three encounter rows give a height of 350.
        questSlotsPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(questSlotsPanel.GetComponent<RectTransform>().sizeDelta.x, numCellsRendered * 70);

        titleText.text = showCompletedQuests ? "All Quests" : "Open Quests";
        // The toggle's first child shows in the open-only view and its second child in the
        // all-quests view.
        showCompletedToggleButton.transform.GetChild(0).gameObject.SetActive(!showCompletedQuests);
        showCompletedToggleButton.transform.GetChild(1).gameObject.SetActive( showCompletedQuests);

    }
    public void ToggleCompletedQuests() {
        showCompletedQuests = !showCompletedQuests;
        DrawQuests();
    }

    /// <summary>
    /// Rewrites both ID lists from memory while keeping currentLocationString, then asks the
    /// SaveControl in the scene to save.
    /// </summary>
    public void SaveProgress() {

        savedProgress.battleStringsCompleted.Clear();
        foreach(BattleDefinition b in completedBattles) {
            savedProgress.battleStringsCompleted.Add(b.battleID);
        }

        savedProgress.questStringsAvailable.Clear();
        foreach(QuestDefinition q in availableQuests) {
            savedProgress.questStringsAvailable.Add(q.questID);
        }

        FindObjectOfType<SaveControl>().SaveGame();

    }

    /// <summary>
    /// An unwon hidden-quest battle counts as available whenever at least one quest is available,
    /// since each quest's check handles the hidden quest first.
    /// </summary>
    public bool IsBattleAvailable(BattleDefinition battle) {
        foreach(QuestDefinition q in availableQuests) {
            if(q.IsBattleAvailable(battle)) {
                return true;
            }
        }
        return false;
    }

    public bool IsQuestAvailable(QuestDefinition quest) {
        return availableQuests.Contains(quest);
    }

    public bool HasCompletedBattle(BattleDefinition battle) {
        return completedBattles.Contains(battle);
    }

    /// <summary>
    /// Redraws only when the set actually changes, so repeated events for the same quest do
    /// nothing.
    /// </summary>
    void OnQuestEntryExpanded(QuestEntryExpandedEvent gameEvent) {
        if(!expandedQuests.Contains(gameEvent.quest)) {
            expandedQuests.Add(gameEvent.quest);
            DrawQuests();
        }
    }

    void OnQuestEntryCollapsed(QuestEntryCollapsedEvent gameEvent) {
        if (expandedQuests.Contains(gameEvent.quest)) {
            expandedQuests.Remove(gameEvent.quest);
            DrawQuests();
        }
    }

    /// <summary>
    /// Unlocked quests are added only once. The redraw through RenderQuests returns the list to the
    /// open-only view.
    /// </summary>
    public void CompleteBattle(BattleDefinition battle) {
        completedBattles.Add(battle);
        foreach(QuestDefinition qd in battle.questsUnlocked) {
            if(!availableQuests.Contains(qd)) {
                availableQuests.Add(qd);
            }
        }
        SaveProgress();
        RenderQuests();
    }

    public void SetCurrentLocation(MapLocation mapLoc) {
        // Stored as the LocationID name, which GetCurrentLocation parses back.
        savedProgress.currentLocationString = mapLoc.locationID.ToString();
        SaveProgress();
    }

    public MapLocation GetCurrentLocation() {
        // System.Enum.Parse throws if the stored name is not a LocationID member.
        LocationID locID = (LocationID)System.Enum.Parse(typeof(LocationID), savedProgress.currentLocationString);
        return MS().campaignMenu.worldMapControl.GetMapLocationByID(locID);
    }

    public void ShowQuestPanel() {

        gameObject.SetActive(true);
        MS().encounterMenu.HideMenu();
        RenderQuests();

        GC().Bus.Publish<QuestMenuOpenedEvent>(new QuestMenuOpenedEvent());

    }

    public void HideQuestPanel() {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Closes the panel only when the tapped battle can be played.
    /// </summary>
    void OnEncounterEntryTapped(EncounterEntryTappedEvent gameEvent) {
        if(gameEvent.battle.IsBattleAvailable()) {
            HideQuestPanel();
        }
    } 

    /// <summary>
    /// A location can be entered if any battle there has been won, or if a battle there belongs to
    /// a visible available quest and is won or available. Hidden-quest battles count only once they
    /// are won.
    /// </summary>
    public bool CanEnterLocation(MapLocation loc) {

        foreach (BattleDefinition b in completedBattles) {
            if (b.locationID == loc.locationID) {
                return true;
            }
        }
        foreach (QuestDefinition q in availableQuests) {
            if (q != hiddenQuest) {
                foreach (BattleDefinition b in q.battles) {
                    if (HasCompletedBattle(b) || IsBattleAvailable(b)) {
                        if (b.locationID == loc.locationID) {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    public void GoToShop() {
        MS().campaignMenu.localMapMenu.OpenShop(0);
    }

    public void GoToCraftSpot() {
        MS().campaignMenu.localMapMenu.OpenCraft(0);
    }

}
