/*
 * Damages a character in play and restores healAmount life to the controller's hero. The heal
 * depends only on the target being in play before the hit, not on whether it survives.
 */
using Newtonsoft.Json;
using UnityEngine;

[ES3Serializable]
public class DamagePlusHealHero : Damage
{
    public int healAmount;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
	    if (targetCard is Character && ((Character)targetCard).IsInPlay())
	    {
		    ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType, null, false, false);
		    thisCard().controllingPlayer.GetHero().RestoreLifeFrom(thisCard(), healAmount, null);
	    }
    }
}
