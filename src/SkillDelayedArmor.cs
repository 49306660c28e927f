/*
 * Each creature the controller summons from the delayed zone stacks a trigger that adds armorToAdd
 * armor to the controller's hero.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillDelayedArmor : Ability
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		this.thisCard().controllingPlayer.GetHero().AddArmor(this.thisCard(), this.armorToAdd, null);
	}

	public override void OnCreatureSummoned(CreatureSummonedEvent gameEvent)
	{
		if (gameEvent.castFromDelayedZone && gameEvent.playerWhoSummoned == this.thisCard().controllingPlayer)
		{
			base.GC().StackTrigger(this);
		}
	}

	public int armorToAdd;
}
