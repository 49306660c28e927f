/*
 * When its controller equips a weapon tagged Ninja, it stacks a trigger. The trigger adds
 * durabilityAmount to the current weapon of the target card's controller, if that player has one.
 */
using UnityEngine;

public class SkillKenjutsu : Ability
{
	public int durabilityAmount;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if(targetCard.controllingPlayer.currentWeapon != null)
		{
			targetCard.controllingPlayer.currentWeapon.SetCurrentDurability(targetCard.controllingPlayer.currentWeapon.GetCurrentDurability() + durabilityAmount);
		}
	}

	public override void OnWeaponEquipped (WeaponEquippedEvent gameEvent)
	{
		if (thisCard ().controllingPlayer == gameEvent.card.controllingPlayer && gameEvent.card.hasTag (CardTag.Ninja)) {
			GC ().StackTrigger (this);
		}
	}
}
