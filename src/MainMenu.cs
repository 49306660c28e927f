/*
 * Drives the title screen and the save slot list. Start hides everything, and ShowMenu fades the
 * buttons in. PlayGame either starts a new hero in slot 0 when no save exists or opens the slot
 * list, where the player can pick, start, create or delete a hero. selectedSlot holds the
 * highlighted slot, with -1 meaning none. DrawSaveSlotHighlight shows the play and delete buttons
 * only when a slot is selected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : BaseGameSystem
{
    public GameObject playButton;
    public GameObject resumeButton;

    public GameObject saveSlotPanel;

    public GameObject quitButton;
    public GameObject optionsButton;

    public GameObject saveSlotsPlayButton;
    public GameObject saveSlotsDeleteButton;

    public GameObject buttonHighlight;
    public GameObject invisibleBlocker;
    public GameObject titleImage;
    
    

    public GameObject modeSelectPanel;

    public GameObject highlightImage;

    /// <summary>
    /// -1 means no slot is selected; that state hides the slot buttons and moves the highlight
    /// off-screen.
    /// </summary>
    int selectedSlot = -1;
    // Start is called before the first frame update
    void Start()
    {
        playButton.SetActive(false);
        quitButton.SetActive(false);
        optionsButton.SetActive(false);
        buttonHighlight.SetActive(false);
        invisibleBlocker.SetActive(false);
        titleImage.SetActive(false);

        modeSelectPanel.SetActive(false);
        
        
        
        AC().LogEvent(FirebaseAnalytics.EventLogin);
    }

    public void ShowMenu()
    {
        saveSlotPanel.SetActive(false);
        gameObject.SetActive(true);
        playButton.SetActive(true);
        buttonHighlight.SetActive(true);
        titleImage.SetActive(true);
        
        playButton.GetComponent<CanvasGroup>().alpha = 0;
        // The play button fades in after a 0.7 second delay, while quit and options fade in at
        // once over the same 0.7 seconds.
        LeanTween.alphaCanvas(playButton.GetComponent<CanvasGroup>(), 1, 0.7f).setDelay(0.7f);

        quitButton.SetActive(true);
        
        quitButton.GetComponent<CanvasGroup>().alpha = 0;
        LeanTween.alphaCanvas(quitButton.GetComponent<CanvasGroup>(), 1, 0.7f);

        optionsButton.SetActive(true);
        optionsButton.GetComponent<CanvasGroup>().alpha = 0;
        LeanTween.alphaCanvas(optionsButton.GetComponent<CanvasGroup>(), 1, 0.7f);
    }

    
    public void HideMenu()
    {
        gameObject.SetActive(false);
    }

    public void ShowModeSelect() 
    {
        invisibleBlocker.SetActive(true);
        
        playButton.SetActive(false);
        buttonHighlight.SetActive(false);

        quitButton.SetActive(true);
        quitButton.GetComponent<CanvasGroup>().alpha = 0;
        LeanTween.alphaCanvas(quitButton.GetComponent<CanvasGroup>(), 1, 0.7f);
        titleImage.SetActive(false);
        
        invisibleBlocker.SetActive(false);

        modeSelectPanel.SetActive(true);
    }

    public void PlayGame()
    {
        
        // With no saves at all, the first slot is used directly and the game goes to character
        // creation; otherwise the player picks a slot.
        if (SC().AllSlotsEmpty())
        {
            SC().currentSlotNum = 0;
            SC().LoadSlot(SC().currentSlotNum);
            HideMenu();
            MS().characterCreationMenu.ShowMenu();
            AC().LogEvent("Open_Campaign");
            
        } else 
        {
            ResumeGame();
        }
    }

    public void DeleteGame()
    {
        // The lambda reads selectedSlot when the confirmation runs, not when the dialog opens.
        GC().Bus.Publish(new ConfirmationShownEvent(MS().GetLocalizedString("Are you sure you want to remove this hero permanently?", null), ()=> ConfirmDeleteGame(selectedSlot)));
    }

    void ConfirmDeleteGame(int slotNum)
    {
        SC().DeleteSlot(slotNum);
        selectedSlot = -1;
        SC().currentSlotNum = -1;
        // The cleared slot number is also saved to PlayerPrefs under currentSlotNum.
        PlayerPrefs.SetInt("currentSlotNum", SC().currentSlotNum);

        // After a deletion, an empty save set returns to the title buttons; otherwise the slot
        // list is redrawn.
        if (SC().AllSlotsEmpty())
        {
            ShowMenu();
        } else 
        {
            ResumeGame();
        }
    }

    public void ResumeGame()
    {
        modeSelectPanel.SetActive(false);

        saveSlotPanel.SetActive(true);

        int index = 0;
        foreach (string name in SC().GetSlotNames())
        {
            // Slot labels are written to the children of PlayCol in slot order, and an empty name
            // is shown as +.
            saveSlotPanel
                .transform.Find("HeroPanel/Scroll View/Viewport/Content/PlayCol")
                .GetChild(index).GetComponentInChildren<Text>().text = name == "" ? "+" : name;
            index++;
        }

       
        // The slot that is already current is preselected.
        selectedSlot = SC().currentSlotNum;
        StartCoroutine(DrawSaveSlotHighlight());
    }

    IEnumerator DrawSaveSlotHighlight() 
    {
        // Waiting until the end of the frame lets the highlight read the slot's position after
        // this frame's UI layout.
        yield return new WaitForEndOfFrame();
        if (selectedSlot == -1) //Disabled
        {
            saveSlotsPlayButton.gameObject.SetActive(false);
            saveSlotsDeleteButton.gameObject.SetActive(false);
            // Moving the highlight 10000 units up hides it without disabling it.
            highlightImage.transform.position = Vector2.up * 10000;
        } else //Enabled
        {
            saveSlotsPlayButton.gameObject.SetActive(true);
            saveSlotsDeleteButton.gameObject.SetActive(true);
            highlightImage.transform.position = saveSlotPanel
                .transform.Find("HeroPanel/Scroll View/Viewport/Content/PlayCol")
                .GetChild(selectedSlot).transform.position;
        }
        
    }

    public void LoadGame(int slotNum)
    {
        selectedSlot = slotNum;

        // An empty slot goes straight to character creation. An occupied slot is only selected and
        // highlighted, and PlayGameSelectedSlot loads it.
        if (SC().GetSlotNames()[slotNum] == "")
        {
            SC().LoadSlot(slotNum);
            HideMenu();
            MS().characterCreationMenu.ShowMenu();
            AC().LogEvent("Open_Campaign");
        } else 
        {
            StartCoroutine(DrawSaveSlotHighlight());
        }
    }

    public void PlayGameSelectedSlot()
    {
        
        SC().LoadSlot(selectedSlot);
        HideMenu();
        MS().ShowCampaignMenu();
        AC().LogEvent("Open_Campaign");
    }
    
    public void QuitGame()
    {
        Application.Quit();
    }
}
