/*
 * While equipped as the weapon, repeats every heal its hero receives from another source by
 * healing the hero again for the same amount.
 */
using System.Collections.Generic;
using UnityEngine;

public class DoubleHealWhenEquipped : Ability {
	/// <summary>
	/// Both fields are set when a heal is seen and read when the trigger resolves.
	/// </summary>
	private int amountToHeal;
	private Character targetToHeal;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetToHeal.IsInPlay())
		{
			targetToHeal.RestoreLifeFrom(thisCard(), amountToHeal);
		}
	}

	public override List<Card> CalculateTargets(Character target = null)
	{
		List<Card> targets = new List<Card>();
		if (targetToHeal.IsInPlay())
		{
			targets.Add(targetToHeal);
		}
		return targets;
	}

	public override void OnCharacterHealed(CharacterHealedEvent gameEvent)
	{
		// Heals from this card are excluded, so its own heal cannot retrigger it endlessly.
		if(thisCard() == thisCard().controllingPlayer.currentWeapon && gameEvent.targetCard == thisCard().controllingPlayer.GetHero() && gameEvent.sourceCard != thisCard())
		{
			targetToHeal = thisCard().controllingPlayer.GetHero();
			amountToHeal = gameEvent.amount;
			GC().StackTrigger(this);
		}
	}
}
