/*
 * Damage spell whose target list depends on what was chosen. Picking a creature spreads the damage
 * to every creature in play on both sides, while picking a hero hits only the opposing hero.
 * Targeting accepts the opposing hero or any creature in play, and the AI aims at the opposing
 * hero.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Fireball1 : Damage {
    public override List<Card> CalculateTargets (Character target = null) {
        List<Card> cardsToProcess = new List<Card>();
        // With a null target neither branch runs, and an empty list is returned.
        if (target is Creature) {
            foreach (Card card in this.thisCard().controllingPlayer.cardsInPlay) { cardsToProcess.Add(card); }
            foreach (Card card in this.thisCard().controllingPlayer.GetOpponent().cardsInPlay) { cardsToProcess.Add(card); }
        } else if (target is Hero) {
            // Any hero passed in here yields the opposing hero.
            cardsToProcess.Add(this.thisCard().controllingPlayer.GetOpponent().GetHero());
        }
        return cardsToProcess;
	}
    public override bool CanTargetCard (Card targetCard) {
		return (this.thisCard().controllingPlayer.GetOpponent().GetHero() == targetCard
            || this.thisCard().controllingPlayer.GetOpponent().cardsInPlay.Contains(targetCard)
            || this.thisCard().controllingPlayer.cardsInPlay.Contains(targetCard));
	}
    public override Character AIFindTarget () {
        if (this.CanTargetCard(this.thisCard().controllingPlayer.GetOpponent().GetHero()))
        {
            return this.thisCard().controllingPlayer.GetOpponent().GetHero();
        }
		return null;
	}
}
