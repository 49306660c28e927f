/*
 * Whenever the controller's hero deals more than zero damage, remembers the defender and stacks
 * the inherited card-effect trigger. At resolution the only target is that defender, and only if
 * it is still in play; otherwise there are no targets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillApplyCardEffectOnHeroDamageToDefender : ApplyCardEffect
{
	public override List<Card> CalculateTargets(Character target)
	{
		List<Card> targets = new List<Card>();
		if (((Character)this.targetCard).IsInPlay())
		{
			targets.Add(this.targetCard);
		}
		return targets;
	}

	public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
	{
		if (gameEvent.amount > 0 && gameEvent.attackerCard == this.thisCard().controllingPlayer.GetHero())
		{
			this.targetCard = gameEvent.defenderCard;
			base.GC().StackTrigger(this);
		}
	}

	private Card targetCard;
}
