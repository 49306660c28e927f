/*
 * When the controller's hero damages a character on its own turn while wielding a club, a
 * one-in-five roll stacks a trigger that draws the controller one card.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillClubSpecialization1 : Ability
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		this.thisCard().controllingPlayer.DrawACard();
	}

	public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
	{
		// The int overload of Range(1, 6) gives 1 to 5, so matching 1 is a 20% chance. The weapon
		// null check comes before its type is read.
		if (gameEvent.attackerCard == this.thisCard().controllingPlayer.GetHero() && gameEvent.defenderCard is Character && GC().GetCurrentPlayer() == this.thisCard().controllingPlayer && this.thisCard().controllingPlayer.currentWeapon != null && this.thisCard().controllingPlayer.currentWeapon.weaponType == WeaponType.Club && UnityEngine.Random.Range(1, 6) == 1)
		{
			base.GC().StackTrigger(this);
		}
	}
}
