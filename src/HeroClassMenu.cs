using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one hero class's title and the level panel for its next level.
/// </summary>
public class HeroClassMenu : BaseGameSystem
{
	public Text titleText;
	public LevelPanel levelPanel;
	public Transform leftArrowBox;

	int heroClassInt; //To keep track of the class shown

	/// <summary>
	/// classInt 0 to 6 maps to Warrior through Ninja. Any other value falls back to Warrior.
	/// </summary>
	public void RenderClass(int classInt) //Input the class int, so know which one to show
	{
		heroClassInt = classInt;

		gameObject.SetActive(true);

		var preconDecks = new List<PreconDeck>();

		HeroClass heroClass = HeroClass.Warrior;


		//Gets which class is wanted
		if (classInt == 0)
		{
			preconDecks = MS().heroMenu.warriorCardChoices;
			heroClass = HeroClass.Warrior;
		}
		if (classInt == 1)
		{
			preconDecks = MS().heroMenu.mageCardChoices;
			heroClass = HeroClass.Mage;
		}
		if (classInt == 2)
		{
			preconDecks = MS().heroMenu.priestCardChoices;
			heroClass = HeroClass.Priest;
		}
		if (classInt == 3)
		{
			preconDecks = MS().heroMenu.rogueCardChoices;
			heroClass = HeroClass.Rogue;
		}
		if (classInt == 4)
		{
			preconDecks = MS().heroMenu.necromancerCardChoices;
			heroClass = HeroClass.Necromancer;
		}
		if (classInt == 5)
		{
			preconDecks = MS().heroMenu.monkCardChoices;
			heroClass = HeroClass.Monk;
		}
		if (classInt == 6)
		{
			preconDecks = MS().heroMenu.ninjaCardChoices;
			heroClass = HeroClass.Ninja;
		}

		titleText.text = heroClass.ToString() + " Class"; //Set title

		// Passes the stored level plus one, e.g. stored 2 renders level 3.
		levelPanel.RenderLevel(heroClass, MS().heroMenu.GetLevelForClass(heroClass) + 1);
	}

	public void ShowInfo() //Show popup that explains what is happening with the class levels
	{
		// Uses the last value passed to RenderClass, 0 if it was never called.
		MS().heroMenu.maxClassPopupMenu.ShowMenu(heroClassInt);
	}
}
