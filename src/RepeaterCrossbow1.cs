/*
 * Works only while this weapon is the current weapon. Each time the controller's hero deals
 * positive damage to an opposing creature on the controller's turn, it records that creature and
 * amount and stacks this ability. The targets are the opponent's other cards in play, and each
 * target takes the recorded amount with the weapon's damage type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class RepeaterCrossbow1 : Ability
{
    /// <summary>
    /// OnCharacterDamaged sets these two fields before stacking the trigger, and CalculateTargets
    /// and AbilityFunction read them afterwards.
    /// </summary>
    Card defender;
    int damageAmount;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, ((Weapon)thisCard()).damageType);
	}
	
	public override List<Card> CalculateTargets(Character target = null)
	{
		List<Card> targetList = new List<Card>();
		foreach(Card card in thisCard().controllingPlayer.GetOpponent().cardsInPlay)
		{
			// However, don't target the defender.
			if(card != defender)
			{
				targetList.Add(card);
			}
		}
		
		return targetList;
	}
	
	public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
	{
		if(gameEvent.amount > 0 && gameEvent.defenderCard is Creature && gameEvent.attackerCard == this.thisCard().controllingPlayer.GetHero() &&
		thisCard().controllingPlayer.currentWeapon == this.thisCard() && GC().GetCurrentPlayer() == this.thisCard().controllingPlayer && !(gameEvent.defenderCard is Hero))
		{
            defender = gameEvent.defenderCard;
            damageAmount = gameEvent.amount;
			GC().StackTrigger(this);
		}
	}
}
