/*
 * When the controller summons a creature from the delayed zone, stacks a trigger. If that creature
 * is still in play at resolution, it gains attackToAdd attack, and both its max and current life
 * rise by lifeToAdd.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillDelayedSummoning : Ability
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (this.creatureToBonus.IsInPlay())
		{
			// Zero or negative bonuses are skipped.
			if (this.attackToAdd > 0)
			{
				this.creatureToBonus.AddAttack(this.attackToAdd);
			}
			if (this.lifeToAdd > 0)
			{
				this.creatureToBonus.maxLife += this.lifeToAdd;
				this.creatureToBonus.SetCurrentLife(this.creatureToBonus.GetCurrentLife() + this.lifeToAdd);
			}
		}
	}

	public override void OnCreatureSummoned(CreatureSummonedEvent gameEvent)
	{
		if (gameEvent.castFromDelayedZone && gameEvent.playerWhoSummoned == this.thisCard().controllingPlayer)
		{
			this.creatureToBonus = gameEvent.creature;
			base.GC().StackTrigger(this);
		}
	}

	public int attackToAdd;

	public int lifeToAdd;

	private Creature creatureToBonus;
}
