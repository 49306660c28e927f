/*
 * Targets only the controller's own hero. If the hero is in play, it raises the hero's remaining
 * attacks this turn by one, for example from 0 to 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class PotionOfSpeed : Ability
{	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if(targetCard is Character)
		{
			if(((Character)targetCard).IsInPlay())
			{
				((Character)targetCard).SetAttacksRemainingThisTurn(((Character)targetCard).GetAttacksRemainingThisTurn() + 1);
			}
		}
	}
	
	public override List<Card> CalculateTargets(Character target = null)
	{
		List<Card> targetList = new List<Card>();
		targetList.Add(this.thisCard().controllingPlayer.GetHero());
		
		return targetList;
	}
}
