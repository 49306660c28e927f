/*
 * Only an opposing card that is in its controller's play area can be targeted; resolving makes
 * that card target its own controller's hero through CardTargetACard.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Bewitch1 : Ability
{
	public override bool CanTargetCard (Card targetCard)
	{
		return targetCard.controllingPlayer != thisCard().controllingPlayer && targetCard.controllingPlayer.cardsInPlay.Contains(targetCard);
	}

	public override Character AIFindTarget ()
	{
		var sortedCards = new List<Card>();
		sortedCards.AddRange(thisCard().controllingPlayer.GetOpponent().cardsInPlay);
		// The AI picks the opposing card with the highest current attack that passes
		// CanTargetCard; an empty board gives null.
		foreach (Card target in sortedCards.OrderByDescending(x=>((Character)x).GetCurrentAttack())) {
			if (CanTargetCard (target)) {
				return (Character)target;
			}
		}
		return null;
	}

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character && ((Character)targetCard).IsInPlay ()) {
			thisCard().controllingPlayer.CardTargetACard(targetCard, targetCard.controllingPlayer.GetHero(), true);
		}
	}
}
