/*
 * Whenever any creature on either side is destroyed, it stacks a trigger. That trigger restores
 * damageRecovered life to the controller's hero, the single target CalculateTargets returns, and
 * the heal is skipped if the target is not in play.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillPassiveHealOnSummonDestroyed : Ability 
{
	public int damageRecovered;
	
	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if(targetCard is Character){
			if (((Character)targetCard).IsInPlay())
			{
				((Character)targetCard).RestoreLifeFrom(thisCard(), damageRecovered, null);
			}
		}
	}

	public override List<Card> CalculateTargets (Character target = null)
	{
		List<Card> targets = new List<Card> ();
		targets.Add (thisCard ().controllingPlayer.GetHero ());
		return targets;
	}
	
	public override void OnCardDestroyed (CardDestroyedEvent gameEvent)
	{
		if (gameEvent.card is Creature) {
			GC ().StackTrigger (this);
		}
	}
}
