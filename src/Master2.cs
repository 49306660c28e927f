/*
 * Applies the inherited card effect, always targeting the opposing hero.
 */
using System.Collections.Generic;

public class Master2 : ApplyCardEffect
{
	public override List<Card> CalculateTargets(Character target)
	{
		List<Card> targets = new List<Card>();
		targets.Add(thisCard().controllingPlayer.GetOpponent().GetHero());
		return targets;
	}
}
