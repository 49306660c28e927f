using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


/// <summary>
/// Removes up to maxArmourRemoved armor from a hero target. Only heroes that have armor are
/// accepted as targets, and the AI aims it at the opposing hero when that hero has armor.
/// </summary>
public class RemoveArmor1 : Ability
{
	public int maxArmourRemoved = 12;
	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if(targetCard is Hero)
		{
			// A hero with 20 armor loses 12, and a hero with 5 armor loses 5.
			int removeAmount = Mathf.Min(maxArmourRemoved, ((Hero)targetCard).GetCurrentArmor());
			((Hero)targetCard).RemoveArmor(thisCard(), removeAmount);
		}
	}
	
	public override Character AIFindTarget()
	{
		if(thisCard().controllingPlayer.GetOpponent().GetHero().GetCurrentArmor() > 0 && CanTargetCard(thisCard().controllingPlayer.GetOpponent().GetHero()))
		{
			return thisCard().controllingPlayer.GetOpponent().GetHero();
		}
		return null;
	}

    public override bool CanTargetCard(Card targetCard)
    {
        if(targetCard is Hero && ((Hero)targetCard).GetCurrentArmor() > 0)
        {
            return true;
        }
        return false;
    }
}
