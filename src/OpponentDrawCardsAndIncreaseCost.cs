/*
 * Makes the opponent draw cardsToDraw cards. It then sets every card in their hand, old and new,
 * to its unmodified cost plus costToIncrease, with no lower bound. Only the opponent's hero is
 * accepted as a target.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class OpponentDrawCardsAndIncreaseCost : Ability
{
	public int cardsToDraw;
	public int costToIncrease;
	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		for(int i = 0; i < cardsToDraw; i ++)
		{
			thisCard().controllingPlayer.GetOpponent().DrawACard();
		}
		foreach(Card card in thisCard().controllingPlayer.GetOpponent().cardsInHand)
		{
			card.SetModifiedManaCost(card.GetUnmodifiedManaCost()+costToIncrease);
		}
	}

    public override bool CanTargetCard(Card targetCard)
    {
        return targetCard == thisCard().controllingPlayer.GetOpponent().GetHero();
    }
}
