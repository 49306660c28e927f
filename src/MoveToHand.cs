/*
 * Sends this card back to its controller's hand through ReturnCardToHand, and does nothing when
 * the card is already in that hand.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class MoveToHand : Ability
{	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if(!thisCard().controllingPlayer.cardsInHand.Contains(thisCard()))
		{
			thisCard().controllingPlayer.cardsInHand.Remove(thisCard());
			thisCard().controllingPlayer.ReturnCardToHand(thisCard());
		}
	}
}
