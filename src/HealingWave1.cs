using System.Collections.Generic;

public class HealingWave1 : Heal
{
	/// <summary>
	/// Heals every own creature but not the hero.
	/// </summary>
	public override List<Card> CalculateTargets(Character target)
	{
		List<Card> list = new List<Card>();
		list.AddRange(thisCard().controllingPlayer.cardsInPlay);
		return list;
	}

	/// <summary>
	/// Returns the hero whenever any own creature is below max life, though the hero is not healed.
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
