/*
 * Each creature-summoned event that carries a creature stacks a trigger that deals the inherited
 * damage to the opponent's hero, the only target CalculateTargets returns.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillPassiveDamageOnSummonCreated : Damage 
{
	public override List<Card> CalculateTargets (Character target = null)
	{
		List<Card> targets = new List<Card> ();
		targets.Add (thisCard ().controllingPlayer.GetOpponent ().GetHero ());
		return targets;
	}

	public override void OnCreatureSummoned (CreatureSummonedEvent gameEvent)
	{
		if (gameEvent.creature != null) {
			GC ().StackTrigger (this);
		}
	}
}
