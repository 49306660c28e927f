/*
 * Grants modifiedDamage while this card's life is strictly below maxLife times
 * lifeFractionThreshold, for example under 5 of 10 at 0.5.
 */
using UnityEngine;

public class ModifyAttackWhenLifePercentage : ModifyAttack
{
    public float lifeFractionThreshold;
    public override int GetModifiedAmount (Character defender = null) {
		if ( ( (Character) this.thisCard() ).GetCurrentLife() < ( ( (Character) this.thisCard() ).maxLife * this.lifeFractionThreshold ) ) { return this.modifiedDamage; }
		return 0;
	}
}
