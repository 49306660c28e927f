/*
 * Attack modifier granting modifiedDamage only when life is at or above lifeThreshold, and 0
 * otherwise. The life is read from this card or from the opposing hero, and the threshold is
 * absolute or a percentage of max life.
 */
using UnityEngine;

public class ModifyAttackBasedOnLifeAboveThreshold : ModifyAttack {
    public int lifeThreshold;
    public bool thresholdIsAPercentage;
    public bool useLifeOfEnemyHero;
    public override int GetModifiedAmount (Character defender) {
		if (this.useLifeOfEnemyHero) {
            if (this.thresholdIsAPercentage) {
                // Example: threshold 50 with max life 30 gives 15, so life of 15 or more
                // qualifies; 100.0f keeps the division in floating point.
                if ( this.thisCard().controllingPlayer.GetOpponent().GetHero().GetCurrentLife() >= ( ( this.lifeThreshold/100.0f ) * this.thisCard().controllingPlayer.GetOpponent().GetHero().maxLife ) ) { return this.modifiedDamage; }
            } else {
                if ( this.thisCard().controllingPlayer.GetOpponent().GetHero().GetCurrentLife() >= this.lifeThreshold) { return this.modifiedDamage; }
            }
        } else {
            if (this.thresholdIsAPercentage) {
                if ( ( (Character) this.thisCard() ).GetCurrentLife() >= ( ( this.lifeThreshold/100.0f ) * ( (Character) this.thisCard()).maxLife ) ) { return this.modifiedDamage; }
            } else {
                // Equal values count, so threshold 10 at 10 life grants the bonus.
                if ( ( (Character) this.thisCard() ).GetCurrentLife() >= this.lifeThreshold) { return this.modifiedDamage; }
            }
        }
		return 0;
	}
}
