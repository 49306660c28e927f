/*
 * Gives its own card one attack this turn if that card is an in-play character with no attacks
 * left.
 */
using System.Collections.Generic;

public class Haste : Ability
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// A character with attacks still remaining is left as it is, so this never adds to an
		// existing count.
		if (targetCard is Character && ((Character)targetCard).IsInPlay() && ((Character)targetCard).GetAttacksRemainingThisTurn() == 0)
		{
			((Character)targetCard).SetAttacksRemainingThisTurn(1);
		}
	}

	public override List<Card> CalculateTargets(Character target = null)
	{
		List<Card> targets = new List<Card>();
		targets.Add(thisCard());
		return targets;
	}
}
