/*
 * Gives one extra attack this turn to a character in play, narrowing the base targeting rule to
 * creatures so heroes are excluded.
 */
using UnityEngine;

public class BonusAttackForSummonHaste : Ability
{
	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character && ((Character)targetCard).IsInPlay ()) {
			((Character)targetCard).SetAttacksRemainingThisTurn(((Character)targetCard).GetAttacksRemainingThisTurn() + 1); 
		}
	}

	public override bool CanTargetCard (Card targetCard)
	{
		if (base.CanTargetCard (targetCard) && targetCard is Creature) {
			return true;
		}
		return false;
	}
}
