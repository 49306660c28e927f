/*
 * Hits the chosen enemy card and also the opponent's hero, unless the chosen target is already a
 * hero.
 */
using System.Collections.Generic;
using UnityEngine;

public class DamageToEnemySummonAndHero : DamageToEnemySummon
{
    public override List<Card> CalculateTargets(Character target = null)
    {
	    List<Card> newTargets = new List<Card>();
	    newTargets.Add(target);
	    // Prevents the hero from being listed twice when it is itself the target.
	    if (!(target is Hero))
	    {
		    newTargets.Add(thisCard().controllingPlayer.GetOpponent().GetHero());
	    }
	    return newTargets;
    }
}
