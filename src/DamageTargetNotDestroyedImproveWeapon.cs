/*
 * Damages a character in play; if it survives and the controller has a weapon equipped, that
 * weapon's current attack rises by 1.
 */
using Newtonsoft.Json;
using UnityEngine;

[ES3Serializable]
public class DamageTargetNotDestroyedImproveWeapon : Damage
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {		
	        ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType, null, false, false);
	        // Both conditions must hold: a destroyed target or a missing weapon means no bonus.
	        if (((Character)targetCard).IsInPlay() && thisCard().controllingPlayer.currentWeapon != null)
	        {
		        thisCard().controllingPlayer.currentWeapon.SetCurrentAttack(thisCard().controllingPlayer.currentWeapon.GetCurrentAttack() + 1);
	        }
        }
    }
}
