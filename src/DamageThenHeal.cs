/*
 * Damages a character in play, then heals it by healAmount if it still has life above 0. The AI
 * looks for targets this damage would kill.
 */
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

[ES3Serializable]
public class DamageThenHeal : Damage
{
    public int healAmount;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
	    if (targetCard is Character && ((Character)targetCard).IsInPlay())
	    {
		    ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType, null, false, false);
		    // Checks life directly rather than in-play state; a target brought to 0 is not healed.
		    if (((Character)targetCard).GetCurrentLife() > 0)
		    {
			    ((Character)targetCard).RestoreLifeFrom(thisCard(), healAmount, null);
		    }
	    }
    }

    public override Character AIFindTarget()
    {
	    // Walks enemy cards from highest life down and returns the first killable targetable one,
	    // for example the one with 3 life for 3 damage over lives 5, 3 and 1.
	    foreach (Card card in thisCard().controllingPlayer.GetOpponent().cardsInPlay.OrderByDescending(x => ((Character)x).GetCurrentLife()))
	    {
		    if (((Creature)card).GetCurrentLife() <= damageAmount && CanTargetCard(card))
		    {
			    return (Character)card;
		    }
	    }
	    // The enemy hero is chosen only when the damage would be lethal; otherwise the AI returns
	    // null.
	    if (thisCard().controllingPlayer.GetOpponent().GetHero().GetCurrentLife() <= damageAmount && CanTargetCard(thisCard().controllingPlayer.GetOpponent().GetHero()))
	    {
		    return thisCard().controllingPlayer.GetOpponent().GetHero();
	    }
	    return null;
    }
}
