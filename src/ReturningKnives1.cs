/*
 * Works only when this card is in its controller's discard pile and the player has no delayed
 * card. It then takes the card out of the pile, sets its cost to zero and places it in the delay
 * zone; otherwise it leaves the card where it is.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class ReturningKnives1 : Ability
{	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if(thisCard().controllingPlayer.cardsInDiscardPile.Contains(thisCard()) && thisCard().controllingPlayer.delayedCard == null)
		{
			thisCard().controllingPlayer.cardsInDiscardPile.Remove(thisCard());
			thisCard().SetModifiedManaCost(0);
			thisCard().controllingPlayer.PutCardIntoDelayZone(thisCard());
		}
	}
}
