/*
 * Heals a character in play by bonusHealAmount when its life is below lifeThreshold, and by
 * healAmount otherwise. The AI targets its own hero once the hero's life is at or below the
 * threshold.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class Rescue : Ability
{
	public int lifeThreshold;
	public int healAmount;
	public int bonusHealAmount;
	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if(targetCard is Character)
		{
			if(((Character)targetCard).IsInPlay())
			{
				// The check is strictly less than: with a threshold of 10, a character at 10 life
				// gets healAmount, even though the AI already picks the hero at 10.
				if(((Character)targetCard).GetCurrentLife()<lifeThreshold)
				{
					((Character)targetCard).RestoreLifeFrom(thisCard(), bonusHealAmount);
				}
				else
				{
					((Character)targetCard).RestoreLifeFrom(thisCard(), healAmount);
				}
			}
		}
	}
	
	public override Character AIFindTarget()
	{
		if(thisCard().controllingPlayer.GetHero().GetCurrentLife() <= lifeThreshold)
		{
			return thisCard().controllingPlayer.GetHero();
		}
		return null;
	}
}
