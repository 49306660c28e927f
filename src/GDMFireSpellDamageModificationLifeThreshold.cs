/*
 * Global damage modifier that adds damageModificationAmount, floored at 0, to damage from
 * Fire-tagged spells. The bonus applies only while the carrying character is in play with life at
 * or above lifeThreshold times its max life. Before the spell test it repeats the base filters on
 * side, card type and damage type.
 */
using System.Linq;
using UnityEngine;

public class GDMFireSpellDamageModificationLifeThreshold : GlobalDamageModification
 {
	/// <summary>
	/// A fraction, not a percentage: 0.5 with max life 10 needs at least 5 life.
	/// </summary>
	public float lifeThreshold;
	public override int ModifiedDamageAmount (
		DamageType incomingDamageType,
		int damageAmount,
		Card sourceCard,
		Card targetCard,
		bool isCounter
	) {
		// && binds tighter than ||, so this passes when either the own-source pairing or the
		// enemy-source pairing holds.
		if 
		(
			this.affectsOwnCharactersDamage == true
			&& sourceCard.controllingPlayer == this.thisCard().controllingPlayer
			|| this.affectsEnemyCharactersDamage == true
			&& sourceCard.controllingPlayer != this.thisCard().controllingPlayer
		) {
			// CardType.Any skips this test; otherwise the source's runtime class name must equal
			// the enum's name.
			if ( this.cardType == CardType.Any || sourceCard.GetType().Name == this.cardType.ToString() )
			{
				if (incomingDamageType == this.damageType || this.damageType == DamageType.Any) {
					// Example: a modification of -2 on 1 incoming damage returns 0, not -1.
					if ( ( sourceCard is Spell ) && sourceCard.hasTag(CardTag.Fire) && ( (Character) this.thisCard() ).IsInPlay() && ( (Character) this.thisCard() ).GetCurrentLife() >= ( ( (Character) this.thisCard() ).maxLife * this.lifeThreshold ) ) { return Mathf.Max(0, damageAmount + this.damageModificationAmount); }
				}
			}
		}
		return damageAmount;
	}
}
