/*
 * Deals damage after paying a cost of armor from the controller's hero. Targeting and AI target
 * choice are both blocked while armor is below armorToRemoveAmount.
 */
using Newtonsoft.Json;
using UnityEngine;

[ES3Serializable]
public class DamagePayRemoveHeroArmor : Damage
{
    public int armorToRemoveAmount;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
	    // The armor is removed before the damage, even if the target turns out not to be in play.
	    thisCard().controllingPlayer.GetHero().RemoveArmor(thisCard(), armorToRemoveAmount, null);
	    if (targetCard is Character && ((Character)targetCard).IsInPlay())
	    {
		    ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType, null, false, false);
	    }
    }

    public override Character AIFindTarget()
    {
	    // Example: with a cost of 3 and 2 armor the AI returns null and finds no target.
	    if (thisCard().controllingPlayer.GetHero().GetCurrentArmor() >= armorToRemoveAmount)
	    {
		    return base.AIFindTarget();
	    }
	    return null;
    }

    public override bool CanTargetCard(Card targetCard)
    {
	    if (thisCard().controllingPlayer.GetHero().GetCurrentArmor() < armorToRemoveAmount)
	    {
		    return false;
	    }
	    return base.CanTargetCard(targetCard);
    }
}
