/*
 * Campaign progress record of available quest IDs, completed battle IDs and the current location
 * name, read and written as plain JsonUtility JSON.
 */
using System.Collections.Generic;
using UnityEngine;

public class SavedProgress
{
    public List<string> questStringsAvailable = new List<string>();
    public List<string> battleStringsCompleted = new List<string>();
    public string currentLocationString;

    public static SavedProgress CreateFromJSONString(string jsonString) {
        return JsonUtility.FromJson<SavedProgress>(jsonString);
    }

    public string SaveToString() {
        return JsonUtility.ToJson(this);
    }
}
