/*
 * Makes this card damage itself after it deals damage on its controller's turn or is hit by a
 * character on the other turn. Each case is a flag. OnCharacterDamaged only stacks the trigger,
 * and AbilityFunction applies damagePerInstance when that trigger resolves.
 */
using UnityEngine;

public class DamageOnAttackOrDefend : CardEffect {
	public int damagePerInstance;
	public DamageType damageType;
	public bool onAttack = true;
	public bool onDefend = true;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// Only this card itself is hurt. The source is originatingCard, falling back to this card
		// when that is null.
		if(thisCard() == targetCard && targetCard is Character)
		{
			((Character)thisCard()).TakeDamageFrom(originatingCard != null ? originatingCard : thisCard(), damagePerInstance, damageType, this);
		}
	}

	public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
	{
		// The attack case requires this card's controller to be the current player. The defend
		// case requires the opposite.
		if ((onAttack && gameEvent.attackerCard == thisCard() && thisCard().controllingPlayer == GC().GetCurrentPlayer()) || (onDefend && gameEvent.defenderCard == thisCard() && gameEvent.attackerCard is Character && thisCard().controllingPlayer != GC().GetCurrentPlayer()))
		{
			GC().StackTrigger(this);
		}
	}
}
