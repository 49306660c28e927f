/*
 * Damages a character in play, then applies cardEffect to it if it survives. The AI prefers an
 * enemy card this damage would kill and otherwise falls back to the enemy hero.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

[ES3Serializable]
public class DamagePlusEffect : ApplyCardEffect
{
    public int damageAmount;
    public DamageType damageType;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
	    if (targetCard is Character && ((Character)targetCard).IsInPlay())
	    {
		    ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType, null, false, false);
		    // Checked again after the damage so the effect is not applied to a character the hit
		    // removed.
		    if (((Character)targetCard).IsInPlay())
		    {
			    ((Character)targetCard).ApplyCardEffect(cardEffect, this);
		    }
	    }
    }

    public override Character AIFindTarget()
    {
	    List<Card> finalTargets = new List<Card>();
	    // Walks from highest life down, so the first kept card is the sturdiest one this damage
	    // kills. Example: lives 5, 3 and 1 with 3 damage picks the card with 3 life.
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
