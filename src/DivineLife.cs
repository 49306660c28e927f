/*
 * A heal that targets its controller's hero plus every card that controller has in play.
 */
using System.Collections.Generic;
using UnityEngine;

public class DivineLife : Heal {

	public override List<Card> CalculateTargets(Character target)
	{
		List<Card> targets = new List<Card>();
		targets.Add(thisCard().controllingPlayer.GetHero());
		targets.AddRange(thisCard().controllingPlayer.cardsInPlay);
		return targets;
	}
}
