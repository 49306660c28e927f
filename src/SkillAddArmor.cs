/*
 * Adds armorToAdd armor to the controller's hero and allows only that hero as a target, on top of
 * the base targeting rule.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillAddArmor : Ability
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		this.thisCard().controllingPlayer.GetHero().AddArmor(this.thisCard(), this.armorToAdd, null);
	}

	public override bool CanTargetCard(Card targetCard)
	{
		return base.CanTargetCard(targetCard) && targetCard == this.thisCard().controllingPlayer.GetHero();
	}

	public int armorToAdd;
}
