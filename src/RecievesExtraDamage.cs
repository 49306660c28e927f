/*
 * Whenever this card takes damage of the configured damageType from another source, stacks this
 * ability. While this card is in play, the ability deals damageAmount more of that type to it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class RecievesExtraDamage : Ability
{
	public int damageAmount;
	public DamageType damageType;
	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if(targetCard is Character)
		{
			if(((Character)targetCard).IsInPlay())
			{
				((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
			}
		}
	}
	
	public override List<Card> CalculateTargets(Character target = null)
	{
		List<Card> targetList = new List<Card>();
		targetList.Add(this.thisCard());
		
		return targetList;
	}
	
	public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
	{
		// Excluding this card as the attacker stops its own extra damage from triggering the
		// ability again.
		if(gameEvent.attackerCard != this.thisCard() && gameEvent.defenderCard == this.thisCard() && gameEvent.damageType == this.damageType)
		{
			GC().StackTrigger(this);
		}
	}
}
