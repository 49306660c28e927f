/*
 * On resolution, removes all of the controller hero's current armor, then removes this effect from
 * that hero.
 */
using UnityEngine;

public class TemporaryArmor : CardEffect {
 public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard) {
    Hero hero = this.thisCard().controllingPlayer.GetHero();
		hero.RemoveArmor(this.originatingCard, hero.GetCurrentArmor());
		hero.RemoveCardEffect(this);
	}
}
