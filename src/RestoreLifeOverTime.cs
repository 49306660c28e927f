/*
 * Restores lifePerTurn to the carrying character when it resolves against itself, crediting
 * originatingCard, or the card itself when that is null.
 */
using UnityEngine;

public class RestoreLifeOverTime : CardEffect {
    public int lifePerTurn;
    public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard) {
		if (this.thisCard() == targetCard && targetCard is Character) { ( (Character) this.thisCard() ).RestoreLifeFrom( (this.originatingCard != null) ? this.originatingCard : this.thisCard(), this.lifePerTurn, this); }
	}
}
