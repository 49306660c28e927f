/*
 * While this card sits in its controller's hand, each start of that player's turn queues a trigger
 * that deals necrotic damage to their own hero equal to their hand size.
 */
using System;
using System.Linq;
using UnityEngine;

public class DamageHeroIfInHandBasedOnHandCards : Ability
{
    public bool notTurn0;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
	    thisCard().controllingPlayer.GetHero().TakeDamageFrom(thisCard(), thisCard().controllingPlayer.cardsInHand.Count, DamageType.Necrotic, null, false, false);
    }

    public override void OnTurnStarted(TurnStartedEvent gameEvent)
    {
	    if (gameEvent.currentPlayer == thisCard().controllingPlayer && thisCard().controllingPlayer.cardsInHand.Contains(thisCard()))
	    {
		    // With notTurn0 set, round 0 is skipped and the trigger begins from round 1.
		    if (!notTurn0 || GC().GetCurrentRound() > 0)
		    {
			    GC().StackTrigger(this);
		    }
	    }
    }
	
}
