/*
 * The controller's hero strikes a character, adding its current attack to damageAmount, with
 * counterattack and death check as in the other strike abilities. The strike is only allowed while
 * a weapon made from weaponTemplate is equipped.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

[ES3Serializable]
public class DamageWithCounterAttackPlusQiWeapon : Damage
{
    public Weapon weaponTemplate;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
	    if (targetCard is Character && ((Character)targetCard).IsInPlay())
	    {
		    GC().PerformPossibleCounterAttack(thisCard().controllingPlayer.GetHero(), (Character)targetCard);
		    ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount + thisCard().controllingPlayer.GetHero().GetCurrentAttack(), damageType, null, false, false);
		    thisCard().controllingPlayer.GetHero().CheckDeath();
	    }
    }

    public override bool CanTargetCard(Card targetCard)
    {
	    // Requires the base checks, an equipped weapon whose originalTemplate is weaponTemplate,
	    // and a target other than the controller's own hero.
	    return base.CanTargetCard(targetCard) && thisCard().controllingPlayer.currentWeapon != null && thisCard().controllingPlayer.currentWeapon.originalTemplate == weaponTemplate && targetCard != thisCard().controllingPlayer.GetHero();
    }
}
