/*
 * Casts the target to Hero, adds armor to it, then applies the inherited cardEffect to it.
 */
using UnityEngine;

public class ArmorPlusHeroEffect : ApplyCardEffectToHero
{
	public int armorAmount;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		((Hero)targetCard).AddArmor (thisCard (), armorAmount);
		((Hero)targetCard).ApplyCardEffect(cardEffect, this);
	}
}
