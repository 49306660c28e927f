/*
 * Allows only characters carrying at least one Flying effect as targets.
 */
using Newtonsoft.Json;
using UnityEngine;

[ES3Serializable]
public class DamageToFlyingOnly : Damage
{
    public override bool CanTargetCard(Card targetCard)
    {
	    return targetCard is Character && ((Character)targetCard).GetEffectsOfType<Flying>().Count > 0;
    }
}
