/*
 * A single-action confirmation panel opened by ConfirmationShownEvent, which supplies the message
 * and the action to run on confirm; the panel fades in from transparent over 0.3 seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class ConfirmDialogueMenu : BaseGameSystem
{

    public Text notificationText;
    private float tapTimer;

    Action thingTodoOnConfirm;

    private void Start()
    {
        GC().Bus.Subscribe<ConfirmationShownEvent>(ShowConfirmation);
    }

    private void Update()
    {
        if (tapTimer > 0)
        {
            tapTimer -= Time.deltaTime;
        }
    }

    void ShowConfirmation(ConfirmationShownEvent gameEvent)
    {
        tapTimer = 1f;
        thingTodoOnConfirm = gameEvent.onConfirmAction;



        gameObject.SetActive(true);
        notificationText.text = gameEvent.notificationText;

        gameObject.GetComponent<CanvasGroup>().alpha = 0f;
        LeanTween.alphaCanvas(gameObject.GetComponent<CanvasGroup>(), 1, 0.3f);
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }

    public void ConfirmClicked()
    {
        // Hiding first lets the action show a new confirmation without it being closed straight
        // after.
        HideMenu();
        thingTodoOnConfirm.Invoke();
    }
}
