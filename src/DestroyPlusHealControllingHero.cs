/*
 * Destroys any creature and restores life equal to its current life to the hero of the creature's
 * controller, which is the enemy hero when an enemy creature is chosen.
 */
using UnityEngine;

public class DestroyPlusHealControllingHero : Ability
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
	    if (targetCard is Character && ((Character)targetCard).IsInPlay())
	    {
		    // Read before destruction, since the card's life may no longer be meaningful
		    // afterwards.
		    int healthRestore = ((Character)targetCard).GetCurrentLife();
		    targetCard.controllingPlayer.DestroyCard(targetCard);
		    targetCard.controllingPlayer.GetHero().RestoreLifeFrom(thisCard(), healthRestore, null);
	    }
    }


    public override bool CanTargetCard(Card targetCard)
    {
	    if (targetCard is Creature)
	    {
		    return true;
	    }

	    return false;
    }
}
