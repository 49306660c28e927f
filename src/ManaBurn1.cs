/*
 * Deals Arcane damage to the opposing hero equal to that player's resources this turn, then sets
 * their resources to zero.
 */
using System.Collections.Generic;

public class ManaBurn1 : Ability
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Hero && ((Hero)targetCard).IsInPlay())
		{
			((Hero)targetCard).TakeDamageFrom(thisCard(), targetCard.controllingPlayer.GetResourcesThisTurn(), DamageType.Arcane);
			// With 5 resources the hero takes 5 Arcane damage and is left with 0 resources.
			targetCard.controllingPlayer.SetResourcesThisTurn(0);
		}
	}

	public override List<Card> CalculateTargets(Character target = null)
	{
		List<Card> targets = new List<Card>();
		targets.Add(thisCard().controllingPlayer.GetOpponent().GetHero());
		return targets;
	}
}
