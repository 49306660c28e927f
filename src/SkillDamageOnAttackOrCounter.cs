/*
 * Whenever the controller's hero damages a character still in play, counterattacks included,
 * remembers that character and stacks a trigger. At resolution the trigger deals damageAmount of
 * damageType to it if it is still in play.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillDamageOnAttackOrCounter : Damage
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (!object.ReferenceEquals(this.newTarget, null) && this.newTarget.IsInPlay())
		{
			this.newTarget.TakeDamageFrom(this.thisCard(), this.damageAmount, this.damageType, null, false, false);
		}
	}

	public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
	{
		if (gameEvent.attackerCard == this.thisCard().controllingPlayer.GetHero() && gameEvent.defenderCard is Character && ((Character)gameEvent.defenderCard).IsInPlay())
		{
			this.newTarget = (Character)gameEvent.defenderCard;
			base.GC().StackTrigger(this);
		}
	}

	private Character newTarget;
}
