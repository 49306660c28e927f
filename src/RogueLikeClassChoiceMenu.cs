/*
 * Lets the player pick a starting hero class from a row of buttons and shows the matching starting
 * deck's name and first description. The class index is used both as the child index in the button
 * panel and as the index into the deck menu's starting-deck list, so both must stay in the same
 * order. ConfirmClass hides this menu and passes the index to ClassChosen.
 */
using UnityEngine;
using UnityEngine.UI;

public class RogueLikeClassChoiceMenu : BaseGameSystem
{
    public int heroClass = 0;
    public Transform classButtonPanel;
    public Text descriptionText;

    public void ShowMenu()
    {
        gameObject.SetActive(true);
        SelectClass(0);
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }

    private void RenderButtons()
    {
        foreach (Button button in classButtonPanel.GetComponentsInChildren<Button>())
        {
            button.interactable = true;
            button.transform.GetChild(1).gameObject.SetActive(false);
            button.transform.GetChild(5).gameObject.SetActive(false);
        }
        Button selectedButton = classButtonPanel.GetChild(heroClass).GetComponentInChildren<Button>();
        selectedButton.interactable = false;
        selectedButton.transform.GetChild(1).gameObject.SetActive(true);
        selectedButton.transform.GetChild(5).gameObject.SetActive(true);
    }

    public void SelectClass(int heroClassInt)
    {
        heroClass = heroClassInt;
        RenderButtons();
        descriptionText.text = MS().rogueLikeMenu.rogueLikeDeckMenu.rogueLikeClassesStartingDecks[heroClassInt].deckName  + "\n\n" + MS().rogueLikeMenu.rogueLikeDeckMenu.rogueLikeClassesStartingDecks[heroClassInt].descriptions[0];
    }

    public void ConfirmClass()
    {
        HideMenu();
        MS().rogueLikeMenu.rogueLikeDeckMenu.ClassChosen(heroClass);
    }
}
