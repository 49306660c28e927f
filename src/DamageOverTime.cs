/*
 * Deals damagePerTurn of damageType to the card this effect sits on, when the ability resolves
 * against it.
 */
using UnityEngine;

public class DamageOverTime : CardEffect {
	public int damagePerTurn;
	public DamageType damageType;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// Any other target, and any non-character card, is ignored.
		if(thisCard() == targetCard && targetCard is Character)
		{
			((Character)thisCard()).TakeDamageFrom(originatingCard != null ? originatingCard : thisCard(), damagePerTurn, damageType, this);
		}
	}
}
