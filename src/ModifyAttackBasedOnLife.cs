/*
 * Attack modifier granting modifiedDamage only when life is at or below lifeThreshold, and 0
 * otherwise. The life is read from this card or from the opposing hero. The threshold is either an
 * absolute value or a percentage of max life.
 */
using UnityEngine;

public class ModifyAttackBasedOnLife : ModifyAttack {
    public int lifeThreshold;
    public bool thresholdIsAPercentage;
    public bool useLifeOfEnemyHero;
    public override int GetModifiedAmount (Character defender) {
		if (this.useLifeOfEnemyHero) {
            if (this.thresholdIsAPercentage) {
                // Example: threshold 30 with max life 20 gives 0.3 × 20 = 6, so life of 6 or less
                // qualifies; dividing by 100.0f avoids integer truncation.
                if ( this.thisCard().controllingPlayer.GetOpponent().GetHero().GetCurrentLife() <= ( ( this.lifeThreshold/100.0f ) * this.thisCard().controllingPlayer.GetOpponent().GetHero().maxLife ) ) { return this.modifiedDamage; }
            } else {
                if ( this.thisCard().controllingPlayer.GetOpponent().GetHero().GetCurrentLife() <= this.lifeThreshold) { return this.modifiedDamage; }
            }
        } else {
            if (this.thresholdIsAPercentage) {
                if ( ( (Character) this.thisCard() ).GetCurrentLife() <= ( ( this.lifeThreshold/100.0f ) * ( (Character) this.thisCard()).maxLife ) ) { return this.modifiedDamage; }
            } else {
                if ( ( (Character) this.thisCard() ).GetCurrentLife() <= this.lifeThreshold) { return this.modifiedDamage; }
            }
        }
		return 0;
	}
}
