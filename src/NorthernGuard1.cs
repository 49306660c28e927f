/*
 * When a character attacks this card, stacks this ability. The ability deals the inherited
 * damageAmount of damageType to the opposing hero, not to the attacker.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class NorthernGuard1 : Damage
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		thisCard().controllingPlayer.GetOpponent().GetHero().TakeDamageFrom(thisCard(), damageAmount, damageType);
	}
	
	public override void OnCharacterAttacks(CharacterAttacksEvent gameEvent)
	{
		if(gameEvent.targetCard == this.thisCard())
		{
			GC().StackTrigger(this);
		}
	}
}
