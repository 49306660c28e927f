/*
 * Gives a character in play one extra attack this turn; only the controller's hero, when the base
 * rules also allow it, can be targeted.
 */
using UnityEngine;

public class BonusAttack1 : Ability
{
	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character && ((Character)targetCard).IsInPlay ()) {
			((Character)targetCard).SetAttacksRemainingThisTurn(((Character)targetCard).GetAttacksRemainingThisTurn() + 1); 
		}
	}

	public override Character AIFindTarget ()
	{
		// The AI proposes the hero only while a weapon is equipped.
		if (thisCard().controllingPlayer.currentWeapon != null) {
			return thisCard().controllingPlayer.GetHero();
		}
		return null;
	}

	public override bool CanTargetCard (Card targetCard)
	{
		if (base.CanTargetCard(targetCard) && targetCard == thisCard().controllingPlayer.GetHero()) {
			return true;
		}
		return false;
	}
}
