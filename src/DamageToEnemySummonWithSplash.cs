/*
 * Targets the chosen enemy card plus the cards directly left and right of it in its controller's
 * cardsInPlay list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class DamageToEnemySummonWithSplash : DamageToEnemySummon
{
    public override List<Card> CalculateTargets(Character target = null)
    {
	    List<Card> newTargets = new List<Card>();
	    newTargets.Add(target);
	    // Example: at index 0 of three cards, only index 1 is added; at index 1 both 0 and 2 are
	    // added.
	    int indexOfTarget = target.controllingPlayer.cardsInPlay.IndexOf(target);
	    if (indexOfTarget - 1 >= 0)
	    {
		    newTargets.Add(target.controllingPlayer.cardsInPlay[indexOfTarget - 1]);
	    }
	    if (indexOfTarget + 1 < target.controllingPlayer.cardsInPlay.Count)
	    {
		    newTargets.Add(target.controllingPlayer.cardsInPlay[indexOfTarget + 1]);
	    }
	    return newTargets;
    }
}
