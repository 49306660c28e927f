/*
 * Works only while this weapon is the controller's current weapon. Each time a character deals
 * positive damage to the controller's hero during the opponent's turn, stacks this ability, which
 * adds one durability to the weapon, for example from 2 to 3.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class ReclaimerCrossbow1 : Ability
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		((Weapon)this.thisCard()).SetCurrentDurability(((Weapon)this.thisCard()).GetCurrentDurability()+1);
	}
	
	public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
	{
		if(gameEvent.amount > 0 && gameEvent.attackerCard is Character &&
		thisCard().controllingPlayer.currentWeapon == this.thisCard() && GC().GetCurrentPlayer() == this.thisCard().controllingPlayer.GetOpponent() && gameEvent.defenderCard == this.thisCard().controllingPlayer.GetHero())
		{
			GC().StackTrigger(this);
		}
	}
}
