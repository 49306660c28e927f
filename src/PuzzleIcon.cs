/*
 * One puzzle button; tapping it hands its assigned battle to the puzzles menu to start.
 */
using UnityEngine;
using UnityEngine.UI;

public class PuzzleIcon : BaseGameSystem
{

    public BattleDefinition battle;
    public Image buttonImage;
    public Text labelText;
    public GameObject completedIcon;

    public void StartPuzzle() {
        MS().puzzlesMenu.StartPuzzle(battle);
    }
}
