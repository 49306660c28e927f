/*
 * Restores amountToHeal life to the controller's hero when that hero deals damage. This only
 * happens during the controller's turn, while this card is the equipped weapon, and when the
 * damage type matches the weapon's.
 */
using System.Collections.Generic;

public class HealAmountOnWeaponDamageToDefender : Ability
{
	public int amountToHeal;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// The weapon's presence is tested again when the trigger resolves, so a weapon gone by
		// then means no heal.
		if (targetCard is Hero && thisCard().controllingPlayer.currentWeapon)
		{
			((Character)targetCard).RestoreLifeFrom(thisCard(), amountToHeal);
		}
	}

	public override List<Card> CalculateTargets(Character target)
	{
		List<Card> targets = new List<Card>();
		targets.Add(thisCard().controllingPlayer.GetHero());
		return targets;
	}

	public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
	{
		// All five conditions must hold: positive damage, the hero as attacker, this weapon
		// equipped, a matching damage type, and the controller being the current player.
		if (gameEvent.amount > 0 && gameEvent.attackerCard == thisCard().controllingPlayer.GetHero() && thisCard().controllingPlayer.currentWeapon == thisCard() && gameEvent.damageType == ((Weapon)thisCard()).damageType && thisCard().controllingPlayer == GC().GetCurrentPlayer())
		{
			GC().StackTrigger(this);
		}
	}
}
