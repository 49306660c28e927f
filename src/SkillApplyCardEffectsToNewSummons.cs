/*
 * Queues each summoned creature, from either player, and stacks one trigger per summon. Each
 * resolution targets the oldest queued creature, applies all listed effects to it, then drops it
 * from the queue.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillApplyCardEffectsToNewSummons : Ability
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character)
		{
			foreach (CardEffect cEffect in this.cardEffects)
			{
				((Character)targetCard).ApplyCardEffect(cEffect, this);
			}
			this.summons.Remove(targetCard);
		}
	}

	public override List<Card> CalculateTargets(Character target = null)
	{
		List<Card> targets = new List<Card>();
		// An empty queue gives no targets.
		if (this.summons.Count > 0)
		{
			targets.Add(this.summons[0]);
		}
		return targets;
	}

	public override void OnCreatureSummoned(CreatureSummonedEvent gameEvent)
	{
		this.summons.Add(gameEvent.creature);
		base.GC().StackTrigger(this);
	}

	public List<CardEffect> cardEffects;

	private List<Card> summons = new List<Card>();
}
