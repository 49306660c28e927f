/*
 * Damage grows with the controller hero's level in the class set by classMulitplier.
 */
using Newtonsoft.Json;
using UnityEngine;

[ES3Serializable]
public class DamagePlusClassLevel : Damage
{
    public int extraDamagePerLevel;

    public HeroClass classMulitplier;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
	    if (targetCard is Character && ((Character)targetCard).IsInPlay())
	    {
		    // Example: damageAmount 2, extraDamagePerLevel 1 and level 3 give 2 + 3 = 5 damage.
		    int extraDamage = extraDamagePerLevel * (thisCard().controllingPlayer.GetHero().GetLevelForClass(classMulitplier));
		    ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount + extraDamage, damageType, null, false, false);
	    }
    }
}
