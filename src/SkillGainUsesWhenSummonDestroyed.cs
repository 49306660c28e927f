/*
 * Lets a skill regain uses when a creature is destroyed. OnCardDestroyed filters the destroyed
 * creature by race and stacks a trigger. AbilityFunction then adds usesToGain to the skill's
 * remaining uses when the trigger resolves.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillGainUsesWhenSummonDestroyed : Ability 
{
	public int usesToGain = 1;
	public List<Race> racesToInclude = new List<Race> ();
	public List<Race> racesToExclude = new List<Race> ();

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		((Skill)thisCard ()).SetUsesRemaining (((Skill)thisCard ()).GetUsesRemaining() + usesToGain);
	}

	public override void OnCardDestroyed (CardDestroyedEvent gameEvent)
	{
		if (gameEvent.card is Creature) {
			Creature creature = (Creature)gameEvent.card;
			bool addToList = false;
			// An empty include list admits every creature; otherwise at least one of the
			// creature's races must be listed.
			if (racesToInclude.Count > 0) {
				foreach (Race race in racesToInclude) {
					if (creature.race.Contains (race)) {
						addToList = true;
						break;
					}
				}
			} else {
				addToList = true;
			}
			// Exclusion runs after inclusion and wins, so a creature carrying both an included and
			// an excluded race is skipped.
			if (racesToExclude.Count > 0) {
				foreach (Race race in racesToExclude) {
					if (creature.race.Contains (race)) {
						addToList = false;
						break;
					}
				}
			}
			if (addToList) {
				GC ().StackTrigger (this);
			}
		}
	}
}
