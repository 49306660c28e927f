/*
 * When an Electric spell of the controller damages a character still in play, there is a
 * percentageChance-in-100 chance to stack a trigger. That trigger hits the same character again
 * with the inherited damageAmount and damageType.
 */
using UnityEngine;

public class SkillLightningRipple : Damage 
{
	public int percentageChance = 33;
	private Character newTarget;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (newTarget.IsInPlay ()) {
			newTarget.TakeDamageFrom (thisCard (), damageAmount, damageType);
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
