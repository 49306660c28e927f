/*
 * Applies cardEffect to this card only while it is a Character in play, and only if none of its
 * current effects has the same type and came from this card.
 */
using UnityEngine;

public class ApplyCardEffectToSelfInPlayOnceOnly : Ability
{
	public CardEffect cardEffect;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (thisCard() is Character && ((Character)thisCard()).IsInPlay ()) {
			int foundEffects = 0;
			foreach (CardEffect effect in thisCard().currentEffects) {
				// Effects of the same type from other cards do not count, so those can sit
				// alongside this one.
				if (effect.originatingCard == thisCard() && effect.GetType() == this.cardEffect.GetType()) {
					foundEffects++;
				}
			}
			if (foundEffects == 0) {
				thisCard ().ApplyCardEffect (this.cardEffect, this);
			}
		}
	}
}
