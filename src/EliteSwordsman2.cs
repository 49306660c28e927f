/*
 * Moves weapon cards from the controller's discard pile into their deck at random positions, one
 * per pass, for weaponsToReshuffle passes.
 */
using System.Linq;
using UnityEngine;

public class EliteSwordsman2 : Ability {
    public int weaponsToReshuffle;
    public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard) {
        for (int i = 0; i < this.weaponsToReshuffle; i ++) {
            // A ToArray copy is walked, and break stops each pass at the first weapon found.
            foreach (Card card in this.thisCard().controllingPlayer.cardsInDiscardPile.ToArray()) {
                if ( card is Weapon ) {
                    this.thisCard().controllingPlayer.PutCardIntoDeck(card, Random.Range(0, this.thisCard().controllingPlayer.cardsInDeck.Count));
                    break;
                }
            }
        }
	}
}
