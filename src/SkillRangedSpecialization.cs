/*
 * When its controller equips a ranged weapon, it stacks a trigger that adds attackToAdd to the
 * current weapon's attack and usesToAdd to its durability. Each bonus is applied only when
 * positive, so zero or negative values leave that stat alone.
 */
using UnityEngine;

public class SkillRangedSpecialization : Ability
{
	public int attackToAdd;
	public int usesToAdd;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if(thisCard().controllingPlayer.currentWeapon != null)
		{
			if(attackToAdd > 0)
			{
				thisCard().controllingPlayer.currentWeapon.SetCurrentAttack(thisCard().controllingPlayer.currentWeapon.GetCurrentAttack() + attackToAdd);
			}
			if(usesToAdd > 0)
			{
				thisCard().controllingPlayer.currentWeapon.SetCurrentDurability(thisCard().controllingPlayer.currentWeapon.GetCurrentDurability() + usesToAdd);
			}
		}
	}

	public override void OnWeaponEquipped (WeaponEquippedEvent gameEvent)
	{
		if (thisCard ().controllingPlayer == gameEvent.card.controllingPlayer 
			&& gameEvent.card.isRanged) {
			GC ().StackTrigger (this);
		}
	}
}
