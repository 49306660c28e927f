/*
 * Heals the controller's own hero, the only target it accepts, by damageRecovered plus the hero's
 * Warrior class level. The AI uses it only when the hero's current life is below max life.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class Recouperate1 : Ability
{
	public int damageRecovered;
	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if(targetCard is Character)
		{
			if(((Character)targetCard).IsInPlay())
			{
				// With damageRecovered 3 and a Warrior level of 2, the hero regains 5 life.
				int restoreAmount = damageRecovered + thisCard().controllingPlayer.GetHero().GetLevelForClass(HeroClass.Warrior);
				((Character)targetCard).RestoreLifeFrom(thisCard(), restoreAmount);
			}
		}
	}
	
	public override Character AIFindTarget()
	{
		if(thisCard().controllingPlayer.GetHero().GetCurrentLife() < thisCard().controllingPlayer.GetHero().maxLife)
		{
			return thisCard().controllingPlayer.GetHero();
		}
		return null;
	}

    public override bool CanTargetCard(Card targetCard)
    {
        if(base.CanTargetCard(targetCard) && targetCard == thisCard().controllingPlayer.GetHero())
        {
            return true;
        }
        return false;
    }
}
