/*
 * Picks one hydra head at random from the controller's cards in play and raises its attack by
 * attackDamageToAdd; with no head in play, nothing happens.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillHydraWildGrowth1 : Ability 
{
	public List<Card> hydraHeadTemplates;
	public int attackDamageToAdd;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		List<Creature> hydraHeadsInPlay = new List<Creature> ();
		Card[] cardsInPlay = thisCard ().controllingPlayer.cardsInPlay.ToArray ();
		foreach (Creature creature in cardsInPlay) {
			if (hydraHeadTemplates.Contains (creature.originalTemplate)) {
				hydraHeadsInPlay.Add (creature);
			}
		}
		if (hydraHeadsInPlay.Count > 0) {
			// Integer Random.Range excludes its upper bound, so the index is always valid.
			Creature targetCreature = hydraHeadsInPlay [Random.Range (0, hydraHeadsInPlay.Count)];
			// Built from the unmodified attack: 3 plus an attackDamageToAdd of 2 sets the current
			// attack to 5.
			targetCreature.SetCurrentAttack (targetCreature.GetUnmodifiedCurrentAttack () + attackDamageToAdd);
		}
	}
}
