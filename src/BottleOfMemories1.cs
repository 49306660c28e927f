/*
 * Returns up to cardsToReturn artifacts, spells or equipment from the controller's discard pile to
 * their original owners' hands, newest first. Only the controller's hero can be targeted, and only
 * while at least one such card is there.
 */
using UnityEngine;

public class BottleOfMemories1 : Ability
{
	public int cardsToReturn = 2;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character) {
			for (int i = 0; i < cardsToReturn; i++) {
				// Each pass rescans from the end of the pile and returns the newest match, then
				// ends that pass.
				for (int j = thisCard().controllingPlayer.cardsInDiscardPile.Count - 1; j >= 0 ; j--) {
					Card cardInGraveyard = thisCard().controllingPlayer.cardsInDiscardPile[j];
					if (cardInGraveyard is Artifact || cardInGraveyard is Spell || cardInGraveyard is Equipment) {
						cardInGraveyard.originalOwnerPlayer.ReturnCardToHand (cardInGraveyard);
						break;
					}
				}
			}
		}
	}

	public override bool CanTargetCard (Card targetCard)
	{
		if (targetCard == thisCard().controllingPlayer.GetHero()) {
			int artifactSpellOrEquipmentCount = 0;
			foreach (Card cardInGraveyard in thisCard().controllingPlayer.cardsInDiscardPile) {
				if (cardInGraveyard is Artifact || cardInGraveyard is Spell || cardInGraveyard is Equipment) {
					artifactSpellOrEquipmentCount++;
				}
			}
			return artifactSpellOrEquipmentCount >= 1;
		}
		return false;
	}
}
