using UnityEngine;
using System.Collections.Generic;

public class SkillPassiveDamageOnSummonCreated : Damage 
{
	public override List<Card> CalculateTargets (Character target = null)
	{
		List<Card> target2s = new List<Card> ();
		// Always aims at the opposing hero, whoever summoned the creature.
		target2s.Add (thisCard ().controllingPlayer.GetOpponent ().GetHero ());
		return target2s;
	}

	public override void OnCreatureSummoned (CreatureSummonedEvent gameEvent)
	{
		if (gameEvent.creature != null) {
			GC ().StackTrigger (this);
		}
	}
}
