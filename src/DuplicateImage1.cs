/*
 * Sets a character's max life to its hero's current life, then restores life by that same amount.
 */
using System.Collections.Generic;
using UnityEngine;

public class DuplicateImage1 : Ability {

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character && ((Character)targetCard).IsInPlay())
		{
			((Character)targetCard).maxLife = targetCard.controllingPlayer.GetHero().GetCurrentLife();
			((Character)targetCard).RestoreLifeFrom(thisCard(), targetCard.controllingPlayer.GetHero().GetCurrentLife());
		}
	}

	/// <summary>
	/// The only target is this card itself, whatever target was passed.
	/// </summary>
	public override List<Card> CalculateTargets(Character target = null)
	{
		List<Card> targets = new List<Card>();
		targets.Add(thisCard());
		return targets;
	}
}
