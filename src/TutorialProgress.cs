using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stores progress through the tutorial for save game.
/// </summary>
public class TutorialProgress
{

	//List of messag ids that have been shown.
	public List<string> tutorialMessageIDsShown = new List<string>();

	public static TutorialProgress CreateFromJSONString(string jsonString)
	{
		// JsonUtility maps public fields only, so tutorialMessageIDsShown is the whole saved
		// state.
		return JsonUtility.FromJson<TutorialProgress>(jsonString);
	}

	public string SaveToString()
	{
		return JsonUtility.ToJson(this);
	}
}
