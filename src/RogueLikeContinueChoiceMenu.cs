/*
 * Shows or hides the continue-choice menu by toggling its own GameObject.
 */
using UnityEngine;

public class RogueLikeContinueChoiceMenu : MonoBehaviour
{
    public void ShowMenu()
    {
        gameObject.SetActive(true);
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }
}
