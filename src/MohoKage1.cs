/*
 * Picks one other Ninja-tagged card at random from the controller's cards in play. If this card is
 * a creature in play, it adds that card's current attack to its own, and its current life to both
 * its max life and its current life.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class MohoKage1 : Ability
{	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{		
		List<Creature> validCreatures = new List<Creature>();
		
		foreach(Card card in thisCard().controllingPlayer.cardsInPlay)
		{
			if(card.hasTag(CardTag.Ninja) && card != thisCard())
			{
				// The cast assumes that every Ninja-tagged card in play is a Creature.
				validCreatures.Add((Creature)card);
			}
		}

		if(validCreatures.Count > 0)
		{
			// Integer Range excludes the upper bound, so the index runs from 0 to Count-1.
			Creature creatureToCopy = validCreatures[UnityEngine.Random.Range(0, validCreatures.Count)];
			
			if(thisCard() is Creature)
			{
				if(((Creature)thisCard()).IsInPlay())
				{
					((Creature)thisCard()).AddAttack(creatureToCopy.GetCurrentAttack());
					((Creature)thisCard()).maxLife += creatureToCopy.GetCurrentLife();
					((Creature)thisCard()).SetCurrentLife(((Creature)thisCard()).GetCurrentLife() + creatureToCopy.GetCurrentLife());							
				}
			}
		}
	}
}
