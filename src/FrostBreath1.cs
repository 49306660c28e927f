/*
 * Damages every opposing creature in play, then applies cardEffectTemplate to each one still in
 * play afterward.
 */
using System.Linq;
using UnityEngine;

public class FrostBreath1 : Damage
{
    public CardEffect cardEffectTemplate;
    public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard) {
        // A ToArray copy is walked, so the loop does not depend on the live list.
        foreach (Creature card in this.thisCard().controllingPlayer.GetOpponent().cardsInPlay.ToArray()) {
			card.TakeDamageFrom(
				this.thisCard(),
				this.damageAmount,
				this.damageType
			);
			if (card.IsInPlay()) {
				card.ApplyCardEffect(this.cardEffectTemplate, this);
            }
		}
	}
}
