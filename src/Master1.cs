/*
 * Deals fireDamage Fire damage to the opponent's cards in play. Each target from CalculateTargets
 * that is an in-play character takes it; other targets are skipped.
 */
using System.Collections.Generic;

public class Master1 : Ability
{
	public int fireDamage;

	public override List<Card> CalculateTargets(Character target)
	{
		List<Card> targets = new List<Card>();
		foreach (Card cardInPlay in thisCard().controllingPlayer.GetOpponent().cardsInPlay)
		{
			targets.Add(cardInPlay);
		}
		return targets;
	}

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character && ((Character)targetCard).IsInPlay())
		{
			((Character)targetCard).TakeDamageFrom(thisCard(), fireDamage, DamageType.Fire);
		}
	}
}
