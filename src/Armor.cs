/*
 * Adds armorAmount to a Hero target; the AI only proposes its controller's own hero, and only when
 * that hero can be targeted.
 */
using UnityEngine;

public class Armor : Ability
{
	public int armorAmount;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Hero) {
			((Hero)targetCard).AddArmor (thisCard (), armorAmount);
		}
	}

	public override Character AIFindTarget ()
	{
		if (CanTargetCard(thisCard().controllingPlayer.GetHero())) {
			return thisCard().controllingPlayer.GetHero();
		}
		return null;
	}
}
