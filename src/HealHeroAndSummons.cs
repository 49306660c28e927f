/*
 * A Heal variant whose targets are every card the controller has in play, plus the controller's
 * hero.
 */
using System.Collections.Generic;

public class HealHeroAndSummons : Heal
{
	public override List<Card> CalculateTargets(Character target)
	{
		List<Card> targets = new List<Card>();
		targets.AddRange(thisCard().controllingPlayer.cardsInPlay);
		targets.Add(thisCard().controllingPlayer.GetHero());
		return targets;
	}

	/// <summary>
	/// Returns the hero as soon as any friendly creature is below maxLife; the hero's own life is
	/// not checked. Returns null when no creature is wounded.
	/// </summary>
	public override Character AIFindTarget()
	{
		foreach (Creature creature in thisCard().controllingPlayer.cardsInPlay)
		{
			if (creature.maxLife > creature.GetCurrentLife())
			{
				return thisCard().controllingPlayer.GetHero();
			}
		}
		return null;
	}
}
