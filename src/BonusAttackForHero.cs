/*
 * Adds bonusAttacks to the remaining attacks this turn of a character in play, and always targets
 * exactly the controller's hero.
 */
using UnityEngine;
using System.Collections.Generic;

public class BonusAttackForHero : Ability
{
	public int bonusAttacks = 1;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// Example: one attack left plus the default 1 leaves 2.
		if (targetCard is Character && ((Character)targetCard).IsInPlay ()) {
			((Character)targetCard).SetAttacksRemainingThisTurn(((Character)targetCard).GetAttacksRemainingThisTurn() + bonusAttacks); 
		}
	}

	public override List<Card> CalculateTargets (Character target = null)
	{
		List<Card> targets = new List<Card> ();
		targets.Add (thisCard().controllingPlayer.GetHero());
		return targets;
	}
}
