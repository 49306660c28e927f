/*
 * Adds armor to the controller's hero, then copies one random template into a card and puts it in
 * the hand of that card's controller.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArmorAndCreateRandomCardInHand : Ability
{
	public List<Card> cardTemplates = new List<Card>();
	public int armorAmount;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		thisCard ().controllingPlayer.GetHero ().AddArmor (thisCard (), armorAmount);

		// With int arguments Random.Range leaves out the upper bound, so any index in the list can
		// be picked.
		Card card = cardTemplates [Random.Range (0, cardTemplates.Count)];
		Card createdCard = thisCard ().controllingPlayer.CreateCardFromTemplate (card);
		createdCard.controllingPlayer.ReturnCardToHand (createdCard);
	}
}
