/*
 * Adds durability to its controller's equipped weapon. The hero is the only allowed target.
 */
using UnityEngine;

public class Durability : Ability {
	public int durabilityAmount;
	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// The weapon is taken from the target's controller. With no weapon, nothing happens.
		if(targetCard.controllingPlayer.currentWeapon != null)
		{
			targetCard.controllingPlayer.currentWeapon.SetCurrentDurability(targetCard.controllingPlayer.currentWeapon.GetCurrentDurability() + durabilityAmount);
		}
	}

	public override Character AIFindTarget()
	{
		// The AI and CanTargetCard both require a weapon with durability above zero, so a broken
		// weapon is never topped up.
		if(thisCard().controllingPlayer.currentWeapon != null && thisCard().controllingPlayer.currentWeapon.GetCurrentDurability() > 0)
		{
			return thisCard().controllingPlayer.GetHero();
		}
		return null;
	}

	public override bool CanTargetCard(Card targetCard)
	{
		// Any card other than its own hero is rejected.
		if(thisCard().controllingPlayer.GetHero() != targetCard)
		{
			return false;
		}
		return thisCard().controllingPlayer.currentWeapon != null && thisCard().controllingPlayer.currentWeapon.GetCurrentDurability() > 0;
	}
}
