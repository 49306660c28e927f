/*
 * When this card deals positive damage to the opposing hero on its controller's turn, stacks this
 * ability.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class RustBeetle1 : Ability
{	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// Destroys the opponent's weapon only if it deals Piercing or Slashing damage.
		if(targetCard is Hero && thisCard().controllingPlayer.GetOpponent().currentWeapon)
		{
			if(thisCard().controllingPlayer.GetOpponent().currentWeapon.damageType == DamageType.Piercing || thisCard().controllingPlayer.GetOpponent().currentWeapon.damageType == DamageType.Slashing)
			{
				thisCard().controllingPlayer.GetOpponent().DestroyCard(thisCard().controllingPlayer.GetOpponent().currentWeapon);
			}
		}
	}
	
	public override List<Card> CalculateTargets(Character target)
	{
		List<Card> targetList = new List<Card>();
		// The only target is the controller's own hero, which passes the Hero check in
		// AbilityFunction. The weapon destroyed is always the opponent's.
		targetList.Add(this.thisCard().controllingPlayer.GetHero());
		
		return targetList;
	}
	
	public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
	{
		if(gameEvent.amount > 0 && gameEvent.attackerCard == thisCard() && GC().GetCurrentPlayer() == thisCard().controllingPlayer && gameEvent.defenderCard == thisCard().controllingPlayer.GetOpponent().GetHero())
		{
			GC().StackTrigger(this);
		}
	}
}
