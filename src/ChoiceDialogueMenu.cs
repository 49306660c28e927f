/*
 * A two-button dialogue opened by ChoiceMenuShownEvent. The event supplies the message, both
 * button labels and one action per button, and the panel fades in over 0.3 seconds. Each button
 * hides the panel and then runs its own stored action.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class ChoiceDialogueMenu : BaseGameSystem
{
    public Text notificationText;

    public Text buttonText1;
    public Text buttonText2;

    private float tapTimer;

    Action thingTodoOnConfirm1;
    Action thingTodoOnConfirm2;

    private void Start()
    {
        GC().Bus.Subscribe<ChoiceMenuShownEvent>(ShowConfirmation);
    }

    private void Update()
    {
        if (tapTimer > 0)
        {
            tapTimer -= Time.deltaTime;
        }
    }


    void ShowConfirmation(ChoiceMenuShownEvent gameEvent)
    {
        tapTimer = 1f;
        thingTodoOnConfirm1 = gameEvent.onConfirmAction1;
        thingTodoOnConfirm2 = gameEvent.onConfirmAction2;
        buttonText1.text = gameEvent.buttonText1;
        buttonText2.text = gameEvent.buttonText2;



        gameObject.SetActive(true);
        notificationText.text = gameEvent.notificationText;

        gameObject.GetComponent<CanvasGroup>().alpha = 0f;
        LeanTween.alphaCanvas(gameObject.GetComponent<CanvasGroup>(), 1, 0.3f);
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }

    public void ConfirmClicked1()
    {
        // Hiding before invoking lets the action open this dialogue again without it being closed
        // right afterward.
        HideMenu();
        thingTodoOnConfirm1.Invoke();
    }

    public void ConfirmClicked2()
    {
        HideMenu();
        thingTodoOnConfirm2.Invoke();
    }
}
