/*
 * Destroys one of the controller's own creatures, then damages the opponent's hero. The damage is
 * damageAmount multiplied by the hero's level in heroClass, counting at least 1. The AI sacrifices
 * its lowest-life creature.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

[ES3Serializable]
public class DestroyOwnSummonPlusDamageEnemyHero : Damage
{
    public HeroClass heroClass = HeroClass.Necromancer;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
	    if (targetCard is Character && ((Character)targetCard).IsInPlay())
	    {
		    // The creature is destroyed before the damage; its controllingPlayer is still used
		    // below to find the opponent.
		    targetCard.controllingPlayer.DestroyCard(targetCard);
		    // Mathf.Max keeps level 0 from zeroing the damage: damageAmount 2 gives 2 at level 0
		    // or 1 and 6 at level 3.
		    int damageToDeal = damageAmount * Mathf.Max(1, thisCard().controllingPlayer.GetHero().GetLevelForClass(heroClass));
		    // CanTargetCard ensures the target is the caster's own, so this opponent is the
		    // caster's enemy.
		    targetCard.controllingPlayer.GetOpponent().GetHero().TakeDamageFrom(thisCard(), damageToDeal, damageType, null, false, false);
	    }
    }

    public override bool CanTargetCard(Card targetCard)
    {
	    if (targetCard is Creature && targetCard.controllingPlayer == thisCard().controllingPlayer)
	    {
		    return true;
	    }

	    return false;
    }

    public override Character AIFindTarget()
    {
	    List<Card> finalTargets = new List<Card>();
	    // Ascending life order makes the weakest own creature the sacrifice; null if none can be
	    // targeted.
	    foreach (Card card in thisCard().controllingPlayer.cardsInPlay.OrderBy(x => ((Character)x).GetCurrentLife()))
	    {
		    if (CanTargetCard(card))
		    {
			    finalTargets.Add(card);
		    }
	    }
	    if (finalTargets.Count > 0)
	    {
		    return (Character)finalTargets[0];
	    }
	    return null;
    }
}
