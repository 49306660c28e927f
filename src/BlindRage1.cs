/*
 * Only the opponent's hero can be targeted. After damaging it, if the controller's hero still has
 * at least lifeThreshold life, the controller's hero also takes damageToHero of the same damage
 * type.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlindRage1 : Damage
{
	public int lifeThreshold;
	public int damageToHero;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character && ((Character)targetCard).IsInPlay ()) {
			((Character)targetCard).TakeDamageFrom (thisCard (), damageAmount, damageType);
			// Example: with threshold 10, own life 10 takes the self-damage and life 9 does not;
			// the check runs after the first hit.
			if (thisCard().controllingPlayer.GetHero().GetCurrentLife() >= lifeThreshold) {
				thisCard().controllingPlayer.GetHero().TakeDamageFrom(thisCard(), damageToHero, damageType);
			}
		}
	}

	public override bool CanTargetCard (Card targetCard)
	{
		if (targetCard is Hero && targetCard == thisCard().controllingPlayer.GetOpponent().GetHero()) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Always exactly one target, the opponent's hero.
	/// </summary>
	public override List<Card> CalculateTargets (Character target = null)
	{
		List<Card> targets = new List<Card> ();
		targets.Add (thisCard().controllingPlayer.GetOpponent().GetHero());
		return targets;
	}

	public override Character AIFindTarget ()
	{
		if (CanTargetCard(thisCard().controllingPlayer.GetOpponent().GetHero())) {
			return thisCard().controllingPlayer.GetOpponent().GetHero();
		}
		return null;
	}
}
