/*
 * When the controller's hero deals damage of the equipped weapon's type on its own turn, and this
 * card is that weapon, the damaged character is remembered and a trigger is queued. The trigger
 * then damages that character again if it is still in play.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

[ES3Serializable]
public class DamageOnWeaponDamageToDefender : Damage
{
    /// <summary>
    /// Set in OnCharacterDamaged and returned as the only target by CalculateTargets.
    /// </summary>
    private Card defender;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
	    if (((Character)targetCard).IsInPlay())
	    {
		    ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType, null, false, false);
	    }
    }

    public override List<Card> CalculateTargets(Character target)
    {
	    List<Card> newTargets = new List<Card>();
	    newTargets.Add(defender);
	    return newTargets;
    }

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
	    // All of these must hold: positive damage, hero as attacker, this card as the equipped
	    // weapon, a matching damage type, and the controller's turn.
	    if (gameEvent.amount > 0 && gameEvent.attackerCard == thisCard().controllingPlayer.GetHero() && thisCard().controllingPlayer.currentWeapon && thisCard().controllingPlayer.currentWeapon == thisCard() && gameEvent.damageType == ((Weapon)thisCard()).damageType && thisCard().controllingPlayer == GC().GetCurrentPlayer())
	    {
		    defender = gameEvent.defenderCard;
		    GC().StackTrigger(this);
	    }
    }
	
}
