/*
 * Reacts to enemy characters taking damage of this ability's type while this card is equipped.
 * OnCharacterDamaged stores the damaged character and amount, then queues a trigger.
 * AbilityFunction later hits that stored character again for the same amount (isDoubleDamage) or
 * for damageAmount.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

[ES3Serializable]
public class DamageOnDamageTypeEquip : Damage
{
    /// <summary>
    /// Written by OnCharacterDamaged and read when the queued trigger resolves.
    /// </summary>
    private Character newTargetCard;
    private int newDamageAmount;
    
    public bool isDoubleDamage;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
	    if (targetCard is Character && newTargetCard.IsInPlay())
	    {
		    if (isDoubleDamage)
		    {
			    newTargetCard.TakeDamageFrom(thisCard(), newDamageAmount, damageType, null, false, false);
		    }
		    else
		    {
			    newTargetCard.TakeDamageFrom(thisCard(), damageAmount, damageType, null, false, false);
		    }
	    }
    }

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
	    // Ignoring damage dealt by this card keeps its own follow-up hit from re-triggering.
	    // Example: an enemy takes 4 damage of the matching type with isDoubleDamage set, then
	    // takes another 4.
	    if (gameEvent.amount > 0 && gameEvent.attackerCard != thisCard() && gameEvent.damageType == damageType && gameEvent.defenderCard is Character && thisCard() == thisCard().controllingPlayer.currentWeapon && gameEvent.defenderCard.controllingPlayer == thisCard().controllingPlayer.GetOpponent())
	    {
		    newTargetCard = (Character)gameEvent.defenderCard;
		    newDamageAmount = gameEvent.amount;
		    GC().StackTrigger(this);
	    }
    }
}
