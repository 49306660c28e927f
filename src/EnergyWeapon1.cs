/*
 * Discards the controller's equipped weapon to damage one random opposing card in play. The damage
 * equals the weapon's current durability and uses its damage type. Targeting accepts only the
 * caster's hero, and only with a weapon equipped and at least one opposing card in play.
 */
using System.Linq;
using UnityEngine;

public class EnergyWeapon1 : Damage
{
    public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard) {
		if (this.thisCard().controllingPlayer.currentWeapon != null) {
			// Int Random.Range excludes its upper bound, so the index runs from 0 to Count-1;
			// CanTargetCard refuses the cast when this list is empty.
			Card cardToDamage = this.thisCard().controllingPlayer.GetOpponent().cardsInPlay[Random.Range(0, this.thisCard().controllingPlayer.GetOpponent().cardsInPlay.Count)];
			// Overwrites the inherited damage fields on each use, so a weapon with durability 3
			// deals 3.
			this.damageAmount = this.thisCard().controllingPlayer.currentWeapon.GetCurrentDurability();
			this.damageType = this.thisCard().controllingPlayer.currentWeapon.damageType;
			( (Character) cardToDamage ).TakeDamageFrom(
				this.thisCard(),
				this.damageAmount,
				this.damageType
			);
			// The weapon is discarded only after its durability and type have been read into the
			// fields.
			this.thisCard().controllingPlayer.DiscardCard	( this.thisCard().controllingPlayer.currentWeapon );
	    }
	}
	public override bool CanTargetCard (Card targetCard)
	{
		if (targetCard != this.thisCard().controllingPlayer.GetHero()) { return false; }
		if (this.thisCard().controllingPlayer.currentWeapon == null) { return false; }
		if (this.thisCard().controllingPlayer.GetOpponent().cardsInPlay.Count <= 0) { return false; }
		return true;
	}
}
