/*
 * Creates copiesOfCard new cards from the cardToCreate template through the controller and adds
 * each to their hand with ReturnCardToHand. A count of zero or less adds nothing.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class PutCardsInHand : Ability
{
	public Card cardToCreate;
	public int copiesOfCard;
	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{		
		for(int i = 0; i < copiesOfCard; i ++)
		{
			Card card = thisCard().controllingPlayer.CreateCardFromTemplate(cardToCreate);
			thisCard().controllingPlayer.ReturnCardToHand(card);
		}
	}
}
