/*
 * Base global damage modifier. It adds damageModificationAmount when the source's side, the
 * source's card type and the damage type all match its settings, and never returns less than 0.
 */
using System.Linq;
using UnityEngine;

public class GlobalDamageModification : CardEffect {
	public DamageType damageType;
	public int damageModificationAmount;
	public CardType cardType;
	public bool affectsOwnCharactersDamage;
	public bool affectsEnemyCharactersDamage;
	public virtual int ModifiedDamageAmount(
		DamageType incomingDamageType,
		int damageAmount,
		Card sourceCard,
		Card targetCard,
		bool isCounter
	) {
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
				// Example: +2 on 3 gives 5, and -4 on 3 gives 0 because of Mathf.Max.
				if (incomingDamageType == this.damageType || this.damageType == DamageType.Any) { return Mathf.Max(0, damageAmount + this.damageModificationAmount); }
			}
		}
		return damageAmount;
	}
}
