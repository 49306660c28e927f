/*
 * Gives the controller's hero armorAmount armor and applies cardEffect to it. Targets and the AI
 * choice are always that hero.
 */
using System.Collections.Generic;

public class MagicShield1 : Ability
{
	public int armorAmount;

	public CardEffect cardEffect;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// Both steps run only for a Hero target; any other card is ignored.
		if (targetCard is Hero)
		{
			((Hero)targetCard).AddArmor(thisCard(), armorAmount);
			((Character)targetCard).ApplyCardEffect(cardEffect, this);
		}
	}

	public override List<Card> CalculateTargets(Character target)
	{
		List<Card> targets = new List<Card>();
		targets.Add(thisCard().controllingPlayer.GetHero());
		return targets;
	}

	public override Character AIFindTarget()
	{
		return thisCard().controllingPlayer.GetHero();
	}
}
