using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Save data as JsonUtility sees it: only public fields are written and read, so renaming one loses
/// its value from older saved text.
/// </summary>
public class HeroSavedProgress
{
	public List<string> cardIDsOwned = new List<string>(); //Card names that are owned
	public List<string> cardIDsInDeck = new List<string>(); //Card names that are equipped
	public List<string> cardIDsEquippedSkills = new List<string>();
	public int warriorLevel;
	public int mageLevel;
	public int priestLevel;
	public int rogueLevel;
	public int necromancerLevel;
	public int monkLevel;
	public int ninjaLevel;
	public int xp;
	public int gold;
	public int avatarImageInt;
	public string heroName;
	public List<string> deck1Strings = new List<string>();
	public List<string> deck2Strings = new List<string>();
	public List<string> deck3Strings = new List<string>();

	public int balancingPercentage; //for AI
	public bool hardMode; //for AI

	public static HeroSavedProgress CreateFromJSONString(string jsonString)
	{
		// Keys in the text with no matching field are ignored.
		return JsonUtility.FromJson<HeroSavedProgress>(jsonString); //converts a string to JSON format (a class)
	}

	public string SaveToString()
	{
		return JsonUtility.ToJson(this); //Converts to a string
	}

}
