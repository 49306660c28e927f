/*
 * Gives the controlling player's hero armor when this card deals damage on its controller's turn,
 * or when a character damages it on the other player's turn. Each case has its own flag.
 */
using UnityEngine;

public class AddArmorOnAttackOrDefend : CardEffect {
	public int armorToAdd;
	public bool onAttack = true;
	public bool onDefend = true;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// The armor goes to the hero, not to this card, and originatingCard is recorded as its
		// source.
		originatingCard.controllingPlayer.GetHero().AddArmor(originatingCard, armorToAdd);
	}

	public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
	{
		// The turn checks keep the two cases apart. If both flags are false, nothing ever
		// triggers.
		if ((onAttack && gameEvent.attackerCard == thisCard() && thisCard().controllingPlayer == GC().GetCurrentPlayer()) || (onDefend && gameEvent.defenderCard == thisCard() && gameEvent.attackerCard is Character && thisCard().controllingPlayer != GC().GetCurrentPlayer()))
		{
			GC().StackTrigger(this);
		}
	}
}
