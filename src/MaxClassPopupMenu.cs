/*
 * Shows a popup previewing one hero class at its maximum level. The class index picks a hero
 * class, that class's inspector card list and a localized description; the method then fills the
 * name, level and life texts and renders up to three sample cards. Both showing and hiding close
 * any expanded card on the hero menu.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MaxClassPopupMenu : BaseGameSystem
{
	public List<Card> warriorCards = new List<Card>();
	public List<Card> mageCards = new List<Card>();
	public List<Card> priestCards = new List<Card>();
	public List<Card> rogueCards = new List<Card>();
	public List<Card> necromancerCards = new List<Card>();
	public List<Card> monkCards = new List<Card>();
	public List<Card> ninjaCards = new List<Card>();
	public Text classNameText;
	public Text maxLevelText;
	public Text maxLifeText;
	public Text descriptionText;
	public Transform cardDisplay;

	/// <summary>
	/// classInt 0 to 6 maps to Warrior, Mage, Priest, Rogue, Necromancer, Monk and Ninja, in that
	/// order. Any other value keeps Mage for the texts, leaves the card list empty and leaves the
	/// previous description in place.
	/// </summary>
	public void ShowMenu(int classInt)
	{
		gameObject.SetActive(true);

		HeroClass heroClass = HeroClass.Mage;

		List<Card> cards = new List<Card>();

		if (classInt == 0)
		{
			heroClass = HeroClass.Warrior;
			cards = warriorCards;
			// The description key is the enum name plus "Description", and the English text is the
			// fallback when no translation exists.
			descriptionText.text = MS().GetLocalizedString(heroClass.ToString() + "Description", "Higher life total\nUses many weapons\nCombat mastery skillset");
		}
		else if (classInt == 1)
		{
			heroClass = HeroClass.Mage;
			cards = mageCards;
			descriptionText.text = MS().GetLocalizedString(heroClass.ToString() + "Description", "Lower life total\nElemental spell user\nModerate summoning magic");
		}
		else if (classInt == 2)
		{
			heroClass = HeroClass.Priest;
			cards = priestCards;
			descriptionText.text = MS().GetLocalizedString(heroClass.ToString() + "Description", "Moderate life total\nDivine spell user\nStrong summoning magic");
		}
		else if (classInt == 3)
		{
			heroClass = HeroClass.Rogue;
			cards = rogueCards;
			descriptionText.text = MS().GetLocalizedString(heroClass.ToString() + "Description", "Moderate life total\nTechnical Equipment\nUse most weapons");
		}
		else if (classInt == 4)
		{
			heroClass = HeroClass.Necromancer;
			cards = necromancerCards;
			descriptionText.text = MS().GetLocalizedString(heroClass.ToString() + "Description", "Moderate life total\nCasts many spells\nUse death magic");
		}
		else if (classInt == 5)
		{
			heroClass = HeroClass.Monk;
			cards = monkCards;
			descriptionText.text = MS().GetLocalizedString(heroClass.ToString() + "Description", "Moderate life total\nUse Qi magic\nUse simple weapons");
		}
		else if (classInt == 6)
		{
			heroClass = HeroClass.Ninja;
			cards = ninjaCards;
			descriptionText.text = MS().GetLocalizedString(heroClass.ToString() + "Description", "Moderate life total\nUse Ninjutsu & Genjutsu magic\nUse ninja weapons");
		}

		classNameText.text = MS().GetLocalizedString(heroClass.ToString()) + " " + MS().GetLocalizedString("Class Example");
		maxLevelText.text = MS().GetLocalizedString("Max Level 8");
		// Life is read from the hero menu for level 8, which matches the level shown in
		// maxLevelText.
		maxLifeText.text = MS().GetLocalizedString("Max Life") + " " + MS().heroMenu.GetHPForLevel(heroClass, 8, false);
		// Only the first three cards are rendered. With fewer cards, the later slots are not
		// re-rendered and keep what they showed before. cardDisplay needs one child per rendered
		// slot.
		for (int i = 0; i < 3; i++)
		{
			if (cards.Count > i)
			{
				cardDisplay.GetChild(i).GetComponent<CardCanvas>().RenderMenuCard(cards[i]);
			}
		}
		MS().heroMenu.HideExpandedCard();
	}

	public void HideMenu()
	{
		gameObject.SetActive(false);
		MS().heroMenu.HideExpandedCard();
	}
}
