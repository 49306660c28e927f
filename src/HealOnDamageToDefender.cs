/*
 * When this card deals more than zero damage, heals the controller's hero. The amount is the
 * current attack of the controller's equipped weapon, read when the trigger resolves.
 */
using System.Collections.Generic;

public class HealOnDamageToDefender : Ability
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// With no current weapon there is no amount to read, so no life is restored.
		if (targetCard is Hero && thisCard().controllingPlayer.currentWeapon)
		{
			((Character)targetCard).RestoreLifeFrom(thisCard(), thisCard().controllingPlayer.currentWeapon.GetCurrentAttack());
		}
	}

	public override List<Card> CalculateTargets(Character target)
	{
		List<Card> targets = new List<Card>();
		targets.Add(thisCard().controllingPlayer.GetHero());
		return targets;
	}

	public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
	{
		if (gameEvent.amount > 0 && gameEvent.attackerCard == thisCard())
		{
			GC().StackTrigger(this);
		}
	}
}
