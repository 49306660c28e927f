/*
 * Resets every spell in the controller's hand to its unmodified cost plus costModification,
 * clamped at zero. For example, a base cost of 3 with +2 gives 5.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class ModifyCostOfSpellsInHand : Ability
{
	public int costModification;
	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		foreach (Card card in thisCard().controllingPlayer.cardsInHand)
		{
			if(card is Spell)
			{
				card.SetModifiedManaCost(Mathf.Max(0, card.GetUnmodifiedManaCost() + costModification));
			}				
		}
	}
}
