/*
 * Adds copiesOfCard cards to the controller's hand, each created from a template chosen at random
 * from cardsToCreate. The same template can come up more than once, and the list must not be empty
 * when any copies are requested.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class PutRandomCardsInHand : Ability
{
	public List<Card> cardsToCreate = new List<Card>();
	public int copiesOfCard;
	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{		
		for(int i = 0; i < copiesOfCard; i ++)
		{
			Card card = thisCard().controllingPlayer.CreateCardFromTemplate(cardsToCreate[UnityEngine.Random.Range(0, cardsToCreate.Count)]);
			thisCard().controllingPlayer.ReturnCardToHand(card);
		}
	}
}
