/*
 * Makes the opponent discard a randomly chosen card from hand, up to cardsToDiscard times. The
 * hand size is checked on each pass, so the remaining passes are skipped once the hand is empty.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class OpponentDiscards : Ability
{
	public int cardsToDiscard;
	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		for(int i = 0; i < cardsToDiscard; i ++)
		{
			if(thisCard().controllingPlayer.GetOpponent().cardsInHand.Count > 0)
			{
				Card cardToDiscard = thisCard().controllingPlayer.GetOpponent().cardsInHand[UnityEngine.Random.Range(0, thisCard().controllingPlayer.GetOpponent().cardsInHand.Count)];
				thisCard().controllingPlayer.GetOpponent().DiscardCard(cardToDiscard);
			}
		}
	}
}
