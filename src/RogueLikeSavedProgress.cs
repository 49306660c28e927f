/*
 * A plain-field snapshot of a rogue-like run. Unity's JsonUtility turns it into JSON, which is
 * then passed through StringUtil.Crypt for storage and read back through StringUtil.Decrypt.
 */
using System.Collections.Generic;
using UnityEngine;

public class RogueLikeSavedProgress
{
    public List<string> cardsInDeck = new List<string>();
    public List<string> skillsEquipped = new List<string>();
    public List<string> cardChoices = new List<string>();
    public int heroSpriteInt;
    public string heroName;
    public int heroCurrentLife;
    public int heroMaxLife;
    public int bossesDefeated;
    public int heroClass;
    public int currentGold;
    public int rogueLikeHeroStatus;
    public string mapData;
    /// <summary>
    /// An empty string goes straight to JsonUtility without decryption; any other input is
    /// decrypted first.
    /// </summary>
    public static RogueLikeSavedProgress CreateFromJSONString(string jsonString)
    {
        if (jsonString == "")
        {
            return JsonUtility.FromJson<RogueLikeSavedProgress>(jsonString);
        }
        return JsonUtility.FromJson<RogueLikeSavedProgress>(StringUtil.Decrypt(jsonString));
    }

    public string SaveToString()
    {
        return StringUtil.Crypt(JsonUtility.ToJson(this));
    }
}
