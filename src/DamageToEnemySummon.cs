/*
 * Restricts Damage to cards controlled by the other player that are listed in that player's
 * cardsInPlay. The AI picks the highest-life such card this damage kills, or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class DamageToEnemySummon : Damage
{
    
    public override bool CanTargetCard(Card targetCard)
    {
	    // Both conditions must hold: the target belongs to the other player and is present in
	    // their cardsInPlay list.
	    return thisCard().controllingPlayer != targetCard.controllingPlayer && targetCard.controllingPlayer.cardsInPlay.Contains(targetCard);
    }

    public override Character AIFindTarget()
    {
	    List<Card> finalTargets = new List<Card>();
	    foreach (Card card in thisCard().controllingPlayer.GetOpponent().cardsInPlay.OrderByDescending(x => ((Character)x).GetCurrentLife()))
	    {
		    if (((Creature)card).GetCurrentLife() <= damageAmount && CanTargetCard(card))
		    {
			    finalTargets.Add(card);
			    // Stops at the first match; with descending life order this is the highest-life
			    // killable card.
			    break;
		    }
	    }
	    if (finalTargets.Count > 0)
	    {
		    return (Character)finalTargets[0];
	    }
	    return null;
    }
}
