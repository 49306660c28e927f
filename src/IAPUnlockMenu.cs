using UnityEngine;
using Store;

/// <summary>
/// Offers the full game unlock. Arena, roguelike and the campaign past lastBattleBeforeIAP stay
/// closed until the store reports the unlock as bought.
/// </summary>
public class IAPUnlockMenu : BaseGameSystem
{
    public const string productId = "unlock_full_game";

    public BattleDefinition lastBattleBeforeIAP;
    public BattleDefinition lastBattleOfChapter;

    /// <summary>
    /// Read from the store on every use, never stored.
    /// </summary>
    public bool unlocked
    {
        get { return StoreFront.IsPurchased(productId); }
    }

    public void ShowMenu()
    {
        gameObject.SetActive(true);
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }
}
