/*
 * Shows notification text received on the Bus. Each notification sets tapTimer to 1, and 0.8
 * seconds later the panel activates and fades its CanvasGroup from 0 to 1 over 0.3 seconds. A
 * click hides the panel and publishes NotificationHiddenEvent, but only once the timer has run
 * out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class NotificationMenu : BaseGameSystem, IPointerClickHandler {

    public Text notificationText;
    /// <summary>
    /// Seconds left before a click may close the panel. Update only runs while the object is
    /// active, so a hidden panel starts counting down only once the delayed call shows it.
    /// </summary>
    float tapTimer = 0;

    // Start is called before the first frame update
    void Start()
    {
        GC().Bus.Subscribe<NotificationShownEvent>(ShowNotification);
    }

    // Update is called once per frame
    void Update()
    {
        if(tapTimer > 0) {
            tapTimer -= Time.deltaTime;
        }
    }

    void ShowNotification(NotificationShownEvent gameEvent) {

        tapTimer = 1;

        LeanTween.delayedCall(0.8f, () => {
            this.gameObject.SetActive(true);
            notificationText.text = gameEvent.notificationText;
            this.gameObject.GetComponent<CanvasGroup>().alpha = 0;
            LeanTween.alphaCanvas(this.gameObject.GetComponent<CanvasGroup>(), 1, 0.3f);
        });
    }

    public void HideMenu() { 
        this.gameObject.SetActive(false);
        GC().Bus.Publish<NotificationHiddenEvent>(new NotificationHiddenEvent());
    }

    public void OnPointerClick(PointerEventData pointerEventData) {
        if(tapTimer <= 0) {
            HideMenu();
        }
    }

}
