/*
 * Shows the gold total counting up from its value before the reward to the current total over two
 * seconds, then fades the panel out over 0.7 seconds and deactivates it.
 */
using UnityEngine;

public class RogueLikeGoldRewardMenu : BaseGameSystem
{
    public GameObject goldPanel;

    public void ShowMenu(int goldRewarded)
    {
        gameObject.SetActive(true);
        goldPanel.SetActive(true);
        float goldWas = MS().rogueLikeMenu.rogueLikeDeckMenu.currentGold - goldRewarded;
        float newGold = MS().rogueLikeMenu.rogueLikeDeckMenu.currentGold;
        LeanTween.value(gameObject, value => {
            goldPanel.GetComponentInChildren<UnityEngine.UI.Text>().text = Mathf.RoundToInt(value).ToString();
        }, goldWas, newGold, 2f).setEaseOutSine();
        // Alpha is reset since an earlier fade left it at zero.
        GetComponent<CanvasGroup>().alpha = 1;
        LeanTween.alphaCanvas(GetComponent<CanvasGroup>(), 0, 0.7f).setDelay(2f).setOnComplete(() => HideMenu());
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }
}
