/*
 * Moves the first Weapon found in the controller's deck to hand, then stops. Nothing happens if
 * there is none.
 */
using System.Collections.Generic;
using UnityEngine;

public class DrawNextWeapon : Ability {

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		foreach (Card card in thisCard().controllingPlayer.cardsInDeck.ToArray())
		{
			if (card is Weapon)
			{
				card.controllingPlayer.cardsInDeck.Remove(card);
				card.controllingPlayer.ReturnCardToHand(card);
				return;
			}
		}
	}
}
