/*
 * For the controller's hero and each of their cards in play, raises max life by healAmount
 * (inherited from Heal) and restores that same amount.
 */
using System.Collections.Generic;
using UnityEngine;

public class Endurance1 : Heal {
    public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard) {
        // Non-characters and cards out of play are skipped, and max life rises before the restore
        // is applied.
        if ( targetCard is Character && ( (Character) targetCard).IsInPlay() ) {
            ( (Character) targetCard).maxLife += this.healAmount;
            ( (Character) targetCard).RestoreLifeFrom(this.thisCard(), this.healAmount);
        }
    }
    public override List<Card> CalculateTargets (Character target) {
        List<Card> cardsToProcess = new List<Card>();
        // The hero comes first, then the in-play cards in list order.
        cardsToProcess.Add(this.thisCard().controllingPlayer.GetHero());
        cardsToProcess.AddRange(this.thisCard().controllingPlayer.cardsInPlay);
        return cardsToProcess;
	}
	public override Character AIFindTarget () {
        return this.thisCard().controllingPlayer.GetHero();
	}
}
