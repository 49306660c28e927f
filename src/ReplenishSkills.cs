/*
 * Adds usesToReplenish uses to each active skill of the controller whose remaining uses are zero
 * or more; skills reporting -1 or below are left alone. Only the controller's hero is a valid
 * target, and only while at least one such skill exists. The AI reuses this check.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class ReplenishSkills : Ability
{
    public int usesToReplenish = 1;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
        if (targetCard is Hero && ((Hero)targetCard).IsInPlay())
        {
            foreach (Skill skill in thisCard().controllingPlayer.skills)
            {
                if (skill.activeAbility && skill.GetUsesRemaining() > -1)
                {
                    // With usesToReplenish 1, a skill at 0 uses goes to 1.
                    skill.SetUsesRemaining(skill.GetUsesRemaining() + usesToReplenish);
                }
            }
        }
    }
	
	public override Character AIFindTarget()
	{
		if(CanTargetCard(thisCard().controllingPlayer.GetHero()))
		{
			return thisCard().controllingPlayer.GetHero();
		}
		return null;
	}

    public override bool CanTargetCard(Card targetCard)
    {
        if(base.CanTargetCard(targetCard) && targetCard == thisCard().controllingPlayer.GetHero())
        {
            foreach(Skill skill in thisCard().controllingPlayer.skills)
            {
                if(skill.activeAbility && skill.GetUsesRemaining() > -1)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
