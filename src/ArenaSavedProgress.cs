using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Saved arena state. Cards are stored by uniqueID, and the JSON from JsonUtility is passed through
/// StringUtil.Crypt.
/// </summary>
[Serializable]
public class ArenaSavedProgress
{
    public List<string> cardsInDeck = new List<string>();
    public List<string> skillsEquipped = new List<string>();
    public List<string> cardChoices = new List<string>();
    public int heroSpriteInt;
    public int losses;
    public int wins;
    public float balancer;
    
    /// <summary>
    /// Reverses SaveToString: decrypt, then parse the JSON.
    /// </summary>
    public static ArenaSavedProgress CreateFromJSONString(string jsonString)
    {

        if (jsonString != "")
            jsonString = StringUtil.Decrypt(jsonString);
        
        return JsonUtility.FromJson<ArenaSavedProgress>(jsonString);
    }
    
    public string SaveToString()
    {
        var jsonString = JsonUtility.ToJson(this);
        return StringUtil.Crypt(jsonString);

    }
    

}
