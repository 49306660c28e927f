/*
 * When this creature attacks, its attack is saved and a trigger is stacked. On resolution, if the
 * creature has left play, its hero loses that much life through SetCurrentLife.
 */
using UnityEngine;

public class FierySoul1 : Ability {
    private int damageAmount;

    public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard) {
        if ( !( (Creature) this.thisCard() ).IsInPlay() ) {
            this.thisCard().controllingPlayer.GetHero().SetCurrentLife(this.thisCard().controllingPlayer.GetHero().GetCurrentLife() - this.damageAmount);
        }
	}

	public override void OnCharacterAttacks(CharacterAttacksEvent gameEvent)
	{
		if (gameEvent.sourceCard == this.thisCard()) {
			// Saved at attack time, so resolution uses the attack value from the moment of
			// attacking.
			this.damageAmount = ( (Creature) this.thisCard() ).GetCurrentAttack(null);
			GC().StackTrigger(this);
		}
	}
}
