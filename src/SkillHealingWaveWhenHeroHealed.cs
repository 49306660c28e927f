/*
 * Whenever the controller's hero is healed, OnCharacterHealed stacks a trigger, and
 * CalculateTargets makes the inherited Heal apply to every card the controller has in play.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillHealingWaveWhenHeroHealed : Heal 
{
	public override List<Card> CalculateTargets (Character target)
	{
		List<Card> targets = new List<Card>();
		targets.AddRange (thisCard().controllingPlayer.cardsInPlay);
		return targets;
	}

	public override void OnCharacterHealed (CharacterHealedEvent gameEvent)
	{
		if (gameEvent.targetCard == thisCard().controllingPlayer.GetHero()) {
			GC ().StackTrigger(this);
		}
	}
}
