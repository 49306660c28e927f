/*
 * Completed puzzle IDs stored as JSON. SaveToString passes the JSON through StringUtil.Crypt, and
 * CreateFromJSONString passes non-empty input back through StringUtil.Decrypt before parsing.
 */
using System.Collections.Generic;
using UnityEngine;

public class PuzzlesSavedProgress
{

    public List<string> puzzlesCompleted = new List<string>();

    public static PuzzlesSavedProgress CreateFromJSONString(string jsonString)
    {
        if(jsonString == "") {
            return JsonUtility.FromJson<PuzzlesSavedProgress>(jsonString);
        } else {
            return JsonUtility.FromJson<PuzzlesSavedProgress>(StringUtil.Decrypt(jsonString));
        }

    }

    public string SaveToString()
    {
        return StringUtil.Crypt(JsonUtility.ToJson(this));
    }
}
