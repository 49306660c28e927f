/*
 * Sends this card to its controller's hand only if it is in that player's discard pile at
 * resolution; otherwise nothing happens.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class OnDestroyedReturnToHand : Ability
{	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if(thisCard().controllingPlayer.cardsInDiscardPile.Contains(thisCard()))
		{
			thisCard().controllingPlayer.ReturnCardToHand(thisCard());			
		}
	}
}
