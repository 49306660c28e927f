/*
 * Deals damage to a creature equal to the controller hero's current armor without spending that
 * armor. Any creature can be targeted while armor is above 0. The AI picks the enemy creature with
 * the most life.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

[ES3Serializable]
public class DamageSummonEqualToArmor : Ability
{
	public DamageType damageType;
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (((Creature)targetCard).IsInPlay())
		{
			// Armor is read when the ability resolves, so armor changes after targeting change the
			// damage.
			int amount = thisCard().controllingPlayer.GetHero().GetCurrentArmor();
			((Creature)targetCard).TakeDamageFrom(thisCard(), amount, damageType, null, false, false);
		}
	}

	public override bool CanTargetCard(Card targetCard)
	{
		return (targetCard is Creature && thisCard().controllingPlayer.GetHero().GetCurrentArmor() > 0);
	}

	public override Character AIFindTarget()
	{
		// With no armor the damage would be 0, so the AI skips the ability.
		if (thisCard().controllingPlayer.GetHero().GetCurrentArmor() == 0)
		{
			return null;
		}
		List<Card> finalTargets = new List<Card>();
		// Returns the highest-life enemy creature; null if the opponent has none.
		foreach (Card card in thisCard().controllingPlayer.GetOpponent().cardsInPlay.OrderByDescending(x => ((Character)x).GetCurrentLife()))
		{
			if (CanTargetCard(card))
			{
				finalTargets.Add(card);
			}
		}
		if (finalTargets.Count > 0)
		{
			return (Character)finalTargets[0];
		}
		return null;
	}
}
