/*
 * Creates copiesOfCard cards from cardToCreate through the opponent's player object and adds each
 * to the opponent's hand, so the new cards come from the opponent's side.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class PutCardsInOpponentsHand : Ability
{
	public Card cardToCreate;
	public int copiesOfCard;
	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{		
		for(int i = 0; i < copiesOfCard; i ++)
		{
			Card card = thisCard().controllingPlayer.GetOpponent().CreateCardFromTemplate(cardToCreate);
			thisCard().controllingPlayer.GetOpponent().ReturnCardToHand(card);
		}
	}
}
