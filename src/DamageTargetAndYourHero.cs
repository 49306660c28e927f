/*
 * Damages a character in play, then damages the controller's own hero by damageToHero with the
 * same damage type.
 */
using Newtonsoft.Json;
using UnityEngine;



[ES3Serializable]
public class DamageTargetAndYourHero : Damage
{
    public int damageToHero;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
	    if (targetCard is Character && ((Character)targetCard).IsInPlay())
	    {
		    ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType, null, false, false);
		    // Runs even if the first hit destroys the target.
		    thisCard().controllingPlayer.GetHero().TakeDamageFrom(thisCard(), damageToHero, damageType, null, false, false);
	    }
    }
}
