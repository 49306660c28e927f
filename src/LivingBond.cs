/*
 * Mirrors damage: whenever the hero of originatingCard's controller is damaged, the card carrying
 * this effect takes the same amount and type. Targeting accepts only characters on the opposing
 * side.
 */
using UnityEngine;

public class LivingBond : CardEffect {
	private int damageThisInstance;
	private DamageType damageType;
    public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard) {
		// Amount and type come from the last hero-damage event, and originatingCard is the source
		// when it is set.
		if (this.thisCard() == targetCard && targetCard is Character) { ( (Character) this.thisCard() ).TakeDamageFrom( (this.originatingCard != null) ? this.originatingCard : this.thisCard(), this.damageThisInstance, this.damageType, this, false, false); }
	}
	public override bool CanTargetCard (Card targetCard) {
		if (targetCard is Character && targetCard.controllingPlayer != this.thisCard().controllingPlayer) { return true; }
		return false;
	}
	public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent) {
		// Damage of 0 also stacks a trigger here.
		if (gameEvent.defenderCard == originatingCard.controllingPlayer.GetHero()) {
			damageThisInstance = gameEvent.amount;
			damageType = gameEvent.damageType;
			GC().StackTrigger(this);
		}
	}


}
