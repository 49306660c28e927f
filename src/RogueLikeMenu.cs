/*
 * Parent of the roguelike screens. It holds the map and every sub-menu, sets the roguelike game
 * mode when shown, and slides between the deck menu and the map with paired 0.7 s tweens, hiding
 * the screen that leaves once its tween ends.
 */
using UnityEngine;
using System;
using TMPro;
using UnityEngine.UI;

public class RogueLikeMenu : BaseGameSystem
{
    public RogueLikeMap rogueLikeMap;
    public RogueLikeDeckMenu rogueLikeDeckMenu;
    public RogueLikeClassChoiceMenu rogueLikeClassChoiceMenu;
    public RogueLikeContinueChoiceMenu rogueLikeContinueChoiceMenu;
    public RogueLikeShopMenu rogueLikeShopMenu;
    public RogueLikeEventMenu rogueLikeEventMenu;
    public RogueLikeCardPickerMenu rogueLikeCardPickerMenu;
    public RogueLikeGoldRewardMenu rogueLikeGoldRewardMenu;

    public void ShowMenu()
    {
        // Sets the roguelike mode and activates the menu with every sub-screen hidden; callers
        // then show the one they want.
        GC().gameMode = GameMode.Roguelike;
        gameObject.SetActive(true);
        HideAll();
    }

    public void ShowDeckMenu()
    {
        // When the map is showing, the deck menu slides in from the left while the map slides
        // right. The map's local tween target is found by setting its anchored position to one
        // screen width, reading localPosition, and resetting it. When the tween completes, the map
        // is re-centred and hidden, so it starts centred next time.
        if (rogueLikeMap.isActiveAndEnabled)
        {
            float screenWidth = MS().GetComponent<RectTransform>().sizeDelta.x;
            rogueLikeDeckMenu.ShowMenu();
            rogueLikeMap.GetComponent<RectTransform>().anchoredPosition = new Vector2(screenWidth, 0);
            Vector3 wantedMapPosition = rogueLikeMap.transform.localPosition;
            rogueLikeMap.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);

            rogueLikeDeckMenu.GetComponent<RectTransform>().anchoredPosition = new Vector2(-screenWidth, 0);
            LeanTween.moveLocal(rogueLikeDeckMenu.gameObject, Vector3.zero, 0.7f).setEaseInOutSine();
            LeanTween.moveLocal(rogueLikeMap.gameObject, wantedMapPosition, 0.7f).setEaseInOutSine().setOnComplete(() => {
                rogueLikeMap.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                rogueLikeMap.HideMenu();
            });
        } else
        {
            ShowMenu();
            rogueLikeDeckMenu.ShowMenu();
        }
    }

    public void ShowMap()
    {
        // Mirrors ShowDeckMenu: the map enters from the right while the deck menu leaves to the
        // left, and the deck menu is then re-centred and hidden. Otherwise the map simply opens
        // alone.
        if (rogueLikeDeckMenu.isActiveAndEnabled)
        {
            float screenWidth = MS().GetComponent<RectTransform>().sizeDelta.x;
            rogueLikeMap.ShowMenu();
            rogueLikeDeckMenu.GetComponent<RectTransform>().anchoredPosition = new Vector2(-screenWidth, 0);
            Vector3 wantedDeckPosition = rogueLikeDeckMenu.transform.localPosition;
            rogueLikeDeckMenu.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);

            rogueLikeMap.GetComponent<RectTransform>().anchoredPosition = new Vector2(screenWidth, 0);
            LeanTween.moveLocal(rogueLikeMap.gameObject, Vector3.zero, 0.7f).setEaseInOutSine();
            LeanTween.moveLocal(rogueLikeDeckMenu.gameObject, wantedDeckPosition, 0.7f).setEaseInOutSine().setOnComplete(() => {
                rogueLikeDeckMenu.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                rogueLikeDeckMenu.HideMenu();
            });
        }
        else
        {
            HideAll();
            rogueLikeMap.ShowMenu();
        }
    }

    public void HideAll()
    {
        rogueLikeMap.HideMenu();
        rogueLikeDeckMenu.HideMenu();
        rogueLikeClassChoiceMenu.HideMenu();
        rogueLikeContinueChoiceMenu.HideMenu();
        rogueLikeShopMenu.HideMenu();
        rogueLikeEventMenu.HideMenu();
        rogueLikeCardPickerMenu.HideMenu();
        rogueLikeGoldRewardMenu.HideMenu();
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }
}
