/*
 * When a character damages this card's controlling hero, the attacker is remembered and a trigger
 * is stacked. On resolution the trigger deals piercing damage to that attacker equal to the hero's
 * current armor.
 */
using UnityEngine;

public class ArmorSpikes : CardEffect {
	private Character targetChar;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// Armor is read when the trigger resolves, not when the hit lands, so armor at zero by
		// then deals nothing.
		if(thisCard().controllingPlayer.GetHero().GetCurrentArmor() > 0)
		{
			targetChar.TakeDamageFrom(originatingCard, thisCard().controllingPlayer.GetHero().GetCurrentArmor(), DamageType.Piercing);
		}
	}

	public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
	{
		if(gameEvent.defenderCard == thisCard().controllingPlayer.GetHero() && gameEvent.attackerCard is Character)
		{
			// This is kept for AbilityFunction, which runs later when the stacked trigger
			// resolves.
			targetChar = (Character)gameEvent.attackerCard;
			GC().StackTrigger(this);
		}
	}
}
