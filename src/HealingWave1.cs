/*
 * A Heal variant targeting every card the controller has in play, without the hero. The AI returns
 * the controller's hero when any friendly creature is below maxLife, and null otherwise.
 */
using System.Collections.Generic;

public class HealingWave1 : Heal
{
	public override List<Card> CalculateTargets(Character target)
	{
		List<Card> targets = new List<Card>();
		targets.AddRange(thisCard().controllingPlayer.cardsInPlay);
		return targets;
	}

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
