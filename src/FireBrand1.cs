/*
 * Sets each Fire-tagged spell in hand to its unmodified cost minus 1, floored at 0, so repeat uses
 * do not stack.
 */
using System.Linq;
using UnityEngine;

public class FireBrand1 : Ability {
    
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard) {
        foreach ( Card card in this.thisCard().controllingPlayer.cardsInHand ) {
			if (card is Spell && card.hasTag(CardTag.Fire)) {
				card.SetModifiedManaCost(Mathf.Max(0, card.GetUnmodifiedManaCost() - 1));
			}
		}
	}

}
