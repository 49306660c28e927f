/*
 * When a creature controlled by this sigil's player attacks while the sigil is in play, the sigil
 * remembers that creature and stacks a trigger. On resolution, if the creature is still in play,
 * it gains max life with a heal of the same amount, and its attack is raised.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SigilYourSummonAttacksGainAttackLife : Ability
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (this.newTarget.IsInPlay())
		{
			if (this.lifeAmountToAdd > 0)
			{
				this.newTarget.maxLife += this.lifeAmountToAdd;
				this.newTarget.RestoreLifeFrom(this.thisCard(), this.lifeAmountToAdd, null);
			}
			if (this.attackAmountToAdd > 0)
			{
				this.newTarget.SetCurrentAttack(this.newTarget.GetUnmodifiedCurrentAttack() + this.attackAmountToAdd);
			}
		}
	}

	public override void OnCharacterAttacks(CharacterAttacksEvent gameEvent)
	{
		if (gameEvent.sourceCard is Creature && gameEvent.sourceCard.controllingPlayer == this.thisCard().controllingPlayer && ((Sigil)this.thisCard()).IsInPlay())
		{
			// Stored for AbilityFunction, which ignores its targetCard argument and reads this
			// field instead.
			this.newTarget = (Creature)gameEvent.sourceCard;
			base.GC().StackTrigger(this);
		}
	}

	public int attackAmountToAdd;

	public int lifeAmountToAdd;

	private Creature newTarget;
}
