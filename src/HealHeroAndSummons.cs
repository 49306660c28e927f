using System.Collections.Generic;

public class HealHeroAndSummons : Heal
{
	public override List<Card> CalculateTargets(Character target)
	{
		List<Card> list = new List<Card>();
		list.AddRange(thisCard().controllingPlayer.cardsInPlay);
		list.Add(thisCard().controllingPlayer.GetHero());
		return list;
	}

	/// <summary>
	/// Any damaged own creature makes the AI return the hero; the hero's own life is not checked.
	/// </summary>
	public override Character AIFindTarget()
	{
		foreach (Creature item in thisCard().controllingPlayer.cardsInPlay)
		{
			if (item.maxLife > item.GetCurrentLife())
			{
				return thisCard().controllingPlayer.GetHero();
			}
		}
		return null;
	}
}
