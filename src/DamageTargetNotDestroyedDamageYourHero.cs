/*
 * Damages a character in play; only if it survives does the controller's own hero take
 * damageToHero.
 */
using Newtonsoft.Json;
using UnityEngine;

[ES3Serializable]
public class DamageTargetNotDestroyedDamageYourHero : Damage
{
    public int damageToHero;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
         if (targetCard is Character && ((Character)targetCard).IsInPlay())
         {
	         ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType, null, false, false);
             // Example: 3 damage to a target with 5 life leaves it in play, so the hero is hurt;
             // against 2 life the hero is spared.
             if (((Character)targetCard).IsInPlay())
             {
	             thisCard().controllingPlayer.GetHero().TakeDamageFrom(thisCard(), damageToHero, damageType, null, false, false);
             }
         }
    }
}
