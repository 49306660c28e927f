/*
 * Hits a targeted in-play character for the equipped weapon's attack in the weapon's damage type.
 * It then draws half that amount in cards, rounded down. Targeting requires a weapon.
 */
using UnityEngine;

public class MemoryStrike1 : Damage
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character && ((Character)targetCard).IsInPlay() && thisCard().controllingPlayer.currentWeapon != null)
		{
			damageAmount = thisCard().controllingPlayer.currentWeapon.GetCurrentAttack();
			damageType = thisCard().controllingPlayer.currentWeapon.damageType;
			((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
			// Uses the weapon's attack, not the damage actually taken: 5 draws 2 cards, and 1
			// draws none.
			int cardsToDraw = Mathf.FloorToInt(damageAmount / 2f);
			for (int i = 0; i < cardsToDraw; i++)
			{
				thisCard().controllingPlayer.DrawACard();
			}
		}
	}

	public override bool CanTargetCard(Card targetCard)
	{
		return base.CanTargetCard(targetCard) && thisCard().controllingPlayer.currentWeapon != null;
	}
}
