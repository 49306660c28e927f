/*
 * Collects every card without the Ninja tag that either player has in play, the opponent's first
 * and then the controller's. Only after both sides are scanned does it deal the inherited
 * damageAmount of damageType to each collected card.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class SandStorm1 : Damage
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		List<Card> allOtherCreatures = new List<Card>();

		foreach (Card card in thisCard().controllingPlayer.GetOpponent().cardsInPlay)
		{
			if (card.hasTag(CardTag.Ninja))
			{
				continue;
			}
			else
			{
				allOtherCreatures.Add(card);
			}
		}

		foreach (Card card in thisCard().controllingPlayer.cardsInPlay)
		{
			if (card.hasTag(CardTag.Ninja))
			{
				continue;
			}
			else
			{
				allOtherCreatures.Add(card);
			}
		}

		// Damage is applied from the separate list rather than while iterating cardsInPlay.
		foreach (Card card in allOtherCreatures)
		{
			((Creature)card).TakeDamageFrom(thisCard(), damageAmount, damageType);
		}
	}
}
