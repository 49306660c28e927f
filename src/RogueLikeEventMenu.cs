/*
 * ShowRandomEvent picks an event (random, the loot event, or a fixed one when testing), fills the
 * intro panel and calls NextStep, which builds one choice button per string of the current step.
 * SelectOption hides the buttons and runs the step's ExecuteOptionCode, advancing only on true;
 * past the last step the map point is marked completed, progress is saved and the map is shown.
 * Card clicks from the event bus toggle an enlarged preview while the menu is active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RogueLikeEventMenu : BaseGameSystem
{
    public List<RogueLikeEvent> allRandomEvents = new List<RogueLikeEvent>();
    public Image introImage;
    public Text introTitleText;
    public Text introOptionText;
    public GameObject introPanel;
    public Transform choicePanel;
    public Transform rewardPanel;
    public GameObject choiceOptionPrefab;
    public CardCanvas expandedCard;
    public RogueLikeEvent lootEvent;

    public RogueLikeEvent currentEvent;
    public bool testingCurrentEventOnly;
    /// <summary>
    /// Index into currentEvent.steps; NextStep increments it before using it.
    /// </summary>
    private int currentStep;

    private void Awake()
    {
        GC().Bus.Subscribe<PlayerClickedOnCardEvent>(OnCardClicked);
    }

    public void ShowMenu()
    {
        gameObject.SetActive(true);
        HideExpandedCard();
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }

    public void ShowRandomEvent(bool loot = false)
    {
        ShowMenu();
        currentStep = 0;
        if (!testingCurrentEventOnly)
        {
            currentEvent = allRandomEvents[Random.Range(0, allRandomEvents.Count)];
        }

        // The loot flag overrides both the random pick and the testing flag.
        if (loot) { currentEvent = lootEvent; }
        rewardPanel.gameObject.SetActive(false);
        choicePanel.gameObject.SetActive(false);
        introPanel.SetActive(true);
        introImage.sprite = currentEvent.introSprite;
        introTitleText.text = currentEvent.eventNames[0];
        introOptionText.text = currentEvent.introStrings[0];
        // Set to -1 so the NextStep call below lands on step 0.
        currentStep = -1;
        NextStep();
    }

    public void SelectOption(int optionInt)
    {
        AC().LogEvent("gauntlet_event_" + currentEvent.uniqueID + "_choice_" + optionInt);
        choicePanel.gameObject.SetActive(false);
        // On false the menu stays on this step with the choice panel hidden.
        if (currentEvent.steps[currentStep].ExecuteOptionCode(optionInt))
        {
            NextStep();
        }
    }

    public void ShowRewardCards(List<Card> cardsToShow, string titlePrompt)
    {
        rewardPanel.gameObject.SetActive(true);
        //turn on & off panels with how many cards we are showing you
        rewardPanel.GetChild(0).GetChild(0).gameObject.SetActive(true);
        rewardPanel.GetChild(0).GetChild(1).gameObject.SetActive(true);
        rewardPanel.GetChild(0).GetChild(2).gameObject.SetActive(true);
        rewardPanel.GetChild(1).GetComponent<Text>().text = titlePrompt;
        int slotIndex = 0;
        foreach (CardCanvas cc in rewardPanel.GetComponentsInChildren<CardCanvas>())
        {
            if (cardsToShow.Count > slotIndex)
            {
                cc.RenderMenuCard(cardsToShow[slotIndex]);
            }
            else
            {
                rewardPanel.GetChild(0).GetChild(slotIndex).gameObject.SetActive(false);
            }
            slotIndex++;
        }

    }

    public void NextStep()
    {
        currentStep++;
        if (currentStep >= currentEvent.steps.Count)
        {
            SaveProgress();
            HideMenu();
            MS().rogueLikeMenu.ShowMap();
            return;
        }

        choicePanel.gameObject.SetActive(true);
        foreach (Transform child in choicePanel)
        {
            // Old buttons are removed; Destroy takes effect at the end of the frame.
            Destroy(child.gameObject);
        }
        foreach (string choiceString in currentEvent.steps[currentStep].choiceStrings)
        {
            GameObject optionObject = Instantiate(choiceOptionPrefab, choicePanel);
            ChoiceOption option = optionObject.GetComponent<ChoiceOption>();
            option.optionText.text = choiceString;
            // The index sent back to SelectOption comes from the string's position in
            // choiceStrings.
            option.optionInt = currentEvent.steps[currentStep].choiceStrings.IndexOf(choiceString);
        }
    }

    public void SaveProgress()
    {
        MS().rogueLikeMenu.rogueLikeMap.playerCurrentPointCompleted = true;
        MS().rogueLikeMenu.rogueLikeDeckMenu.SaveRogueLikeProgress();
    }

    private void OnCardClicked(PlayerClickedOnCardEvent gameEvent)
    {
        if (gameObject.activeInHierarchy)
        {
            // Clicking the card already shown on the enlarged canvas closes it; any other click
            // shows that card.
            if (expandedCard.gameObject.activeInHierarchy &&
                expandedCard.cardRepresented == gameEvent.card &&
                gameEvent.cardCanvas == expandedCard)
            {
                HideExpandedCard();
            }
            else
            {
                ShowExpandedCard(gameEvent.card);
            }
        }
    }

    public void ShowExpandedCard(Card card)
    {
        expandedCard.RenderMenuCard(card);
        expandedCard.gameObject.SetActive(true);
        // From zero scale it grows to four times size over 0.15 seconds; a tween already running
        // is left alone.
        expandedCard.transform.localScale = Vector3.zero;
        if (!LeanTween.isTweening(expandedCard.gameObject))
        {
            LeanTween.scale(expandedCard.gameObject, Vector3.one * 4f, 0.15f).setEaseOutSine();
        }
    }

    public void HideExpandedCard()
    {
        // Cancelling stops a grow tween from carrying on after the card is hidden.
        LeanTween.cancel(expandedCard.gameObject);
        expandedCard.gameObject.SetActive(false);
    }
}
