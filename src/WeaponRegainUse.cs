/*
 * Adds 1 durability to the controller's equipped weapon when triggered by damage. With
 * afterCounterOnly set, only a counterattack by the controller's hero triggers it.
 */
using UnityEngine;

public class WeaponRegainUse : CardEffect {
 public bool afterCounterOnly;

 public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard) {
		if (this.thisCard().controllingPlayer.currentWeapon != null) { this.thisCard().controllingPlayer.currentWeapon.SetCurrentDurability(this.thisCard().controllingPlayer.currentWeapon.GetCurrentDurability() + 1); }
	}

	 public override void OnCharacterDamaged (CharacterDamagedEvent gameEvent) {
	 	 // Without afterCounterOnly, every damage event stacks a trigger.
	 	 if (!this.afterCounterOnly || ( gameEvent.attackerCard == this.thisCard().controllingPlayer.GetHero() && gameEvent.isCounterAttack )) {
			GC().StackTrigger (this);
		}
	}
}
