/*
 * Summons up to copiesToSummon non-collectible copies of creatureToSummon. This happens only when
 * the controller has at most maxSummonsToTrigger cards in play, since CalculateTargets otherwise
 * returns an empty list.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillPassiveMaxSummonsSpawnCreature : Ability 
{
	public int maxSummonsToTrigger;
	public Creature creatureToSummon;
	public int copiesToSummon;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// Seven slots cap the board: with 5 in play and copiesToSummon 3, freeSlots is 2 and two
		// copies are made; a full or overfull board gives 0.
		int freeSlots = Mathf.Max (0, 7 - thisCard ().controllingPlayer.cardsInPlay.Count);
		int toSummon = Mathf.Min (copiesToSummon, freeSlots);
		for (int x = 0; x < toSummon; x++) {
			Card spawnedCard = thisCard ().controllingPlayer.CreateCardFromTemplate (creatureToSummon);
			spawnedCard.collectible = false;
			thisCard ().controllingPlayer.SummonCreature ((Creature)spawnedCard);
		}
	}

	public override List<Card> CalculateTargets (Character target = null)
	{
		List<Card> targets = new List<Card> ();
		if (thisCard ().controllingPlayer.cardsInPlay.Count <= maxSummonsToTrigger) {
			targets.Add (thisCard ().controllingPlayer.GetHero ());
		}
		return targets;
	}
}
