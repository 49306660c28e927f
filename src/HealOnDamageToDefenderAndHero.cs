/*
 * When this card deals damage, restores that much life to this card if it is a character. It also
 * heals the controller's hero when heroAlsoHeals is set.
 */
using System.Collections.Generic;

public class HealOnDamageToDefenderAndHero : Ability
{
	public bool heroAlsoHeals;

	/// <summary>
	/// Written by OnCharacterDamaged just before the trigger is stacked and read by
	/// AbilityFunction. It holds only the most recent amount; dealing 4 damage heals 4.
	/// </summary>
	private int damageAmount;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (((Character)targetCard).IsInPlay())
		{
			((Character)targetCard).RestoreLifeFrom(thisCard(), damageAmount);
		}
	}

	public override List<Card> CalculateTargets(Character target)
	{
		List<Card> targets = new List<Card>();
		if (thisCard() is Character)
		{
			targets.Add(thisCard());
		}
		if (heroAlsoHeals)
		{
			targets.Add(thisCard().controllingPlayer.GetHero());
		}
		return targets;
	}

	public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
	{
		if (gameEvent.amount > 0 && gameEvent.attackerCard == thisCard())
		{
			damageAmount = gameEvent.amount;
			GC().StackTrigger(this);
		}
	}
}
