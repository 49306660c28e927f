/*
 * At the end of its controller's turn, while this character is in play, a trigger is queued. The
 * trigger deals 2 piercing damage to one random card from the opponent's cardsInPlay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DeakinRogue1 : Ability
{
    public override List<Card> CalculateTargets(Character target)
    {
	    List<Card> returnValues = new List<Card>();
	    // With an empty enemy board the list stays empty and nothing is hit.
	    if (thisCard().controllingPlayer.GetOpponent().cardsInPlay.Count > 0)
	    {
		    // Random.Range with integers excludes the upper bound, so the index is 0 to Count - 1.
		    returnValues.Add(thisCard().controllingPlayer.GetOpponent().cardsInPlay[UnityEngine.Random.Range(0, thisCard().controllingPlayer.GetOpponent().cardsInPlay.Count)]);
	    }

	    return returnValues;
    }
    
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
	    // The target is not checked for being in play; only its type is checked.
	    if (targetCard is Character)
	    {
		    ((Character)targetCard).TakeDamageFrom(thisCard(), 2, DamageType.Piercing, null, false, false);
	    }
    }

    public override Character AIFindTarget()
    {
	    // Returns the controller's own hero when targetable; the actual target is chosen randomly
	    // in CalculateTargets.
	    if (CanTargetCard(thisCard().controllingPlayer.GetHero()))
	    {
		    return thisCard().controllingPlayer.GetHero();
	    }
	    return null;
    }

    public override void OnTurnEnded(TurnEndedEvent gameEvent)
    {
	    if (thisCard().controllingPlayer == gameEvent.player && ((Character)thisCard()).IsInPlay())
	    {
		    GC().StackTrigger(this);
	    }
    }
}
