/*
 * Uses the Electric spell condition and percentage roll to apply cardEffect to the damaged
 * character. That character is kept in newTarget until the trigger resolves and is skipped if it
 * has left play.
 */
using UnityEngine;

public class SkillLightningSpecialization : Ability 
{
	public int percentageChance = 100;
	public CardEffect cardEffect;
	private Character newTarget;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (newTarget.IsInPlay ()) {			
			newTarget.ApplyCardEffect(cardEffect, this);
		}
	}

	public override void OnCharacterDamaged (CharacterDamagedEvent gameEvent)
	{
		if (gameEvent.amount > 0 && gameEvent.damageType == DamageType.Electric && gameEvent.attackerCard is Spell
			&& gameEvent.attackerCard.controllingPlayer == thisCard ().controllingPlayer
			&& percentageChance >= Random.Range(1,101)
			&& ((Character)gameEvent.defenderCard).IsInPlay ()) {
			newTarget = (Character)gameEvent.defenderCard;
			GC ().StackTrigger (this);
		}
	}
}
