/*
 * Weapon ability that triggers at the start of its controller's turn while it is equipped. It adds
 * manaToGain to that player's resources this turn if they have at least minSummons cards in play.
 */
using System.Collections.Generic;
using UnityEngine;

public class GainManaWeaponEquipedMinSummons : Ability {
    public int minSummons = 1;
    public int manaToGain = 1;
    public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // Example: with minSummons 2 and one card in play, no mana is added.
        if (targetCard is Character && ( (Character) targetCard).IsInPlay() && targetCard.controllingPlayer.cardsInPlay.Count >= this.minSummons )
        {
            targetCard.controllingPlayer.SetResourcesThisTurn(targetCard.controllingPlayer.GetResourcesThisTurn() + this.manaToGain);
        }
	}
	public override List<Card> CalculateTargets (Character target = null) {
		List<Card> cardsToProcess = new List<Card>();
		// The hero is listed only while this card is the equipped weapon; otherwise the list stays
		// empty.
		if (this.thisCard().controllingPlayer.currentWeapon == this.thisCard())
        {
			cardsToProcess.Add(this.thisCard().controllingPlayer.GetHero());
		}
		return cardsToProcess;
	}
	public override void OnTurnStarted(TurnStartedEvent gameEvent)
	{
		if (this.thisCard().controllingPlayer == gameEvent.currentPlayer && this.thisCard().controllingPlayer.currentWeapon == this.thisCard()) { GC().StackTrigger(this); }
	}
}
