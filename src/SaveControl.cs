/*
 * Manages eight save slots in PlayerPrefs: "save"+n holds the encrypted progress and "name"+n
 * holds the hero name for slot n. LoadSlot parses a slot into saveProgress and then has the hero,
 * quest and tutorial systems load. SaveGame gathers their strings back into saveProgress and
 * writes it to the current slot. Each component string is nested in the outer JSON, which
 * StringUtil encrypts as a whole.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SaveProgress
{
    public List<string> cardsPurchased = new List<string>();
    public string heroSavedProgress;
    public string questSavedProgress;
    public string tutorialSavedProgress;

    public static SaveProgress CreateFromJSONString(string jsonString)
    {
        // An empty string, which PlayerPrefs returns for a missing key, skips decryption; LoadSlot
        // replaces a null result with a new SaveProgress.
        if (jsonString == "")
            return JsonUtility.FromJson<SaveProgress>(jsonString);
        else
            return JsonUtility.FromJson<SaveProgress>(StringUtil.Decrypt(jsonString));
    }
    public string SaveToString()
    {
        return StringUtil.Crypt(JsonUtility.ToJson(this));
    }
}

public class SaveControl : BaseGameSystem
{
    public SaveProgress saveProgress;
    public int currentSlotNum;

    void Awake()
    {
        // This reads as 0 when no slot has ever been chosen.
        currentSlotNum = PlayerPrefs.GetInt("currentSlotNum");
    }

    public bool AllSlotsEmpty()
    {
        foreach(string slotName in GetSlotNames())
        {
            // GetString returns "" for a missing key, so a slot counts as empty until a name is
            // written for it.
            if (slotName != "")
                return false;
        }
        return true;
    }

    public List<string> GetSlotNames()
    {
        List<string> namesList = new List<string>();
        for (int i = 0; i < 8; i++)
        {
            namesList.Add(PlayerPrefs.GetString("name" + i));
        }
        return namesList;
    }

    public void DeleteSlot(int slotToDelete)
    {
        // Deleting both keys makes the slot read as empty in GetSlotNames.
        PlayerPrefs.DeleteKey("save" + slotToDelete);
        PlayerPrefs.DeleteKey("name" + slotToDelete);
    }

    public void LoadSlot(int slotToLoad)
    {
        currentSlotNum = slotToLoad;
        PlayerPrefs.SetInt("currentSlotNum", currentSlotNum);
        saveProgress = SaveProgress.CreateFromJSONString(PlayerPrefs.GetString("save" + currentSlotNum.ToString()));
        if (saveProgress == null)
            saveProgress = new SaveProgress();

        // saveProgress is assigned before these loaders are called.
        MS().heroMenu.LoadHeroProgress();
        MS().campaignMenu.questMenu.LoadQuests();
        FindObjectOfType<TutorialControl>().LoadProgress();
    }

    void Start()
    {
        GC().Bus.Subscribe<CutSceneShownEvent>(OnCutsceneShown);
    }

    void OnCutsceneShown(CutSceneShownEvent gameEvent)
    {
        // A slot gets its name only when a cutscene is shown, so until then it still counts as
        // empty.
        PlayerPrefs.SetString("name" + currentSlotNum, MS().heroMenu.GetHeroName());
    }

    public void SaveGame()
    {
        saveProgress.heroSavedProgress = MS().heroMenu.heroSavedProgress.SaveToString();
        saveProgress.questSavedProgress = MS().campaignMenu.questMenu.savedProgress.SaveToString();
        saveProgress.tutorialSavedProgress = FindObjectOfType<TutorialControl>().tutorialProgress.SaveToString();
        // The slot's entry is overwritten only after all three component strings have been
        // collected.
        PlayerPrefs.SetString("save" + currentSlotNum.ToString(), saveProgress.SaveToString());
    }
}
