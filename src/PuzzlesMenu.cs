/*
 * Puzzle selection screen. Opening it switches the game mode to Puzzle, reloads completed puzzle
 * IDs from PlayerPrefs and rebuilds one icon per entry in allPuzzles. StartPuzzle remembers the
 * puzzle as currentPuzzle and asks for confirmation, and CompleteCurrentPuzzle later marks that
 * puzzle done and saves it. Closing the screen returns the game mode to Campaign and shows the
 * main menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PuzzlesMenu : BaseGameSystem
{
    public List<BattleDefinition> allPuzzles = new List<BattleDefinition>();
    public List<BattleDefinition> puzzlesCompleted = new List<BattleDefinition>();

    public GameObject puzzleIconPrefab;
    public Transform puzzleIconHolder;

    BattleDefinition currentPuzzle;

    public void ShowMenu()
    {
        gameObject.SetActive(true);
        GC().gameMode = GameMode.Puzzle;
        LoadSavedProgress();
        DrawPuzzles();
    }

    /// <summary>
    /// Old icons are destroyed before new ones are made. Each icon shows the hero of the battle's
    /// second deck and a completed marker if the puzzle is in puzzlesCompleted.
    /// </summary>
    void DrawPuzzles()
    {
        foreach (Transform childTransform in puzzleIconHolder)
        {
            Destroy(childTransform.gameObject);
        }

        foreach (BattleDefinition battle in allPuzzles)
        {
            PuzzleIcon icon = Instantiate(puzzleIconPrefab, puzzleIconHolder).GetComponent<PuzzleIcon>();
            icon.battle = battle;
            icon.buttonImage.sprite = battle.deck2.hero.GetSprite();
            icon.labelText.text = battle.GetBattleName();
            icon.completedIcon.SetActive(puzzlesCompleted.Contains(battle));
        }
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }

    public void ClosePuzzlesMenu()
    {
        GC().gameMode = GameMode.Campaign;
        HideMenu();
        MS().mainMenu.ShowMenu();
    }

    /// <summary>
    /// Depends on StartPuzzle having set currentPuzzle. Spaces in the ID become underscores, so
    /// "Cave Run" logs "completed_battle_Cave_Run". A repeat completion adds the puzzle again, but
    /// a reload rebuilds the list from allPuzzles, so it then appears once.
    /// </summary>
    public void CompleteCurrentPuzzle()
    {
        puzzlesCompleted.Add(currentPuzzle);
        SaveProgress();
        AC().LogEvent("completed_battle_" + currentPuzzle.battleID.Replace(" ", "_"));
    }

    public void StartPuzzle(BattleDefinition battle)
    {
        currentPuzzle = battle;
        // Uses the first pre-match summary, so each puzzle needs at least one. The battle only
        // starts from the confirmation callback.
        GC().Bus.Publish<ConfirmationShownEvent>(new ConfirmationShownEvent(battle.preMatchSummaries[0], () => {

            battle.StartBattle();

        }));
    }

    void SaveProgress()
    {
        PuzzlesSavedProgress savedProgress = new PuzzlesSavedProgress();

        savedProgress.puzzlesCompleted.Clear();
        foreach (BattleDefinition battle in puzzlesCompleted)
        {
            savedProgress.puzzlesCompleted.Add(battle.battleID);
        }

        PlayerPrefs.SetString("puzzlesSave", savedProgress.SaveToString());

    }

    /// <summary>
    /// A missing save reads as an empty string and gives a fresh record. Saved IDs that match no
    /// entry in allPuzzles are dropped.
    /// </summary>
    void LoadSavedProgress()
    {
        PuzzlesSavedProgress savedProgress;

        if (PlayerPrefs.GetString("puzzlesSave") == "")
        {
            savedProgress = new PuzzlesSavedProgress();
        } else
        {
            savedProgress = PuzzlesSavedProgress.CreateFromJSONString(PlayerPrefs.GetString("puzzlesSave"));
        }

        puzzlesCompleted.Clear();
        foreach (BattleDefinition battle in allPuzzles)
        {
            if (savedProgress.puzzlesCompleted.Contains(battle.battleID))
            {
                puzzlesCompleted.Add(battle);
            }
        }
    }

}
