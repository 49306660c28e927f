/*
 * Whenever the controller's hero is healed, from any source, stacks the inherited card-effect
 * trigger aimed at the opposing hero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillEffectOnHeroHeal : ApplyCardEffect
{
	public override List<Card> CalculateTargets(Character target)
	{
		return new List<Card>
		{
			this.thisCard().controllingPlayer.GetOpponent().GetHero()
		};
	}

	public override void OnCharacterHealed(CharacterHealedEvent gameEvent)
	{
		if (this.thisCard().controllingPlayer.GetHero() == gameEvent.targetCard)
		{
			base.GC().StackTrigger(this);
		}
	}
}
