/*
 * Damages a character in play, then applies cardEffect to the controller's own hero, whether or
 * not the target survives. The AI picks the highest-life enemy card this damage kills, otherwise
 * the enemy hero.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

[ES3Serializable]
public class DamagePlusHeroEffect : ApplyCardEffect
{
    public int damageAmount;
    public DamageType damageType;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
	    if (targetCard is Character && ((Character)targetCard).IsInPlay())
	    {
		    ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType, null, false, false);
		    // The effect is applied through this ability onto the caster's hero, not onto the
		    // damaged target.
		    thisCard().controllingPlayer.GetHero().ApplyCardEffect(cardEffect, this);
	    }
    }

    public override Character AIFindTarget()
    {
	    List<Card> finalTargets = new List<Card>();
	    // Orders by life descending, so among killable cards the one with the most life is chosen
	    // first.
	    foreach (Card card in thisCard().controllingPlayer.GetOpponent().cardsInPlay.OrderByDescending(x => ((Character)x).GetCurrentLife()))
	    {
		    if (((Creature)card).GetCurrentLife() <= damageAmount && CanTargetCard(card))
		    {
			    finalTargets.Add(card);
		    }
	    }
	    if (finalTargets.Count > 0)
	    {
		    return (Character)finalTargets[0];
	    }
	    if (CanTargetCard(thisCard().controllingPlayer.GetOpponent().GetHero()))
	    {
		    return thisCard().controllingPlayer.GetOpponent().GetHero();
	    }
	    return null;
    }
}
