/*
 * Applies each listed card effect to the chosen Character, but CanTargetCard accepts only the
 * controller's own hero, so the effects land on that hero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillApplyCardEffectsToHeroOnly : Ability
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character)
		{
			foreach (CardEffect cEffect in this.cardEffects)
			{
				((Character)targetCard).ApplyCardEffect(cEffect, this);
			}
		}
	}

	public override bool CanTargetCard(Card targetCard)
	{
		return this.thisCard().controllingPlayer.GetHero() == targetCard;
	}

	public List<CardEffect> cardEffects;
}
