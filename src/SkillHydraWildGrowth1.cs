using UnityEngine;
using System.Collections.Generic;

public class SkillHydraWildGrowth1 : Ability 
{
	public List<Card> hydraHeadTemplates;
	public int attackDamageToAdd;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		List<Creature> currentHydraHeadTemplates = new List<Creature> ();
		Card[] cardsInPlay = thisCard ().controllingPlayer.cardsInPlay.ToArray ();
		foreach (Creature creature in cardsInPlay) {
			if (hydraHeadTemplates.Contains (creature.originalTemplate)) {
				currentHydraHeadTemplates.Add (creature);
			}
		}
		// Does nothing when no head is in play.
		if (currentHydraHeadTemplates.Count > 0) {
			// Integer Random.Range excludes the max, so every head in play is equally likely.
			Creature targetCreature = currentHydraHeadTemplates [Random.Range (0, currentHydraHeadTemplates.Count)];
			// Adds to the unmodified attack rather than the displayed one.
			targetCreature.SetCurrentAttack (targetCreature.GetUnmodifiedCurrentAttack () + attackDamageToAdd);
		}
	}
}
