/*
 * Absorbs damage point by point on the opponent's turn. Each point costs its controller one
 * resource, and a cap limits the total absorbed between turn ends.
 */
using UnityEngine;

public class DamageReductionManaShield : DamageReduction {
	public int maxDamageReducedPerRound = 5;
	private int damageReducedThisRound = 0;

	public override int ModifiedDamageAmount(DamageType incomingDamageType, int damageAmount, Card sourceCard, bool isCounterAttack)
	{
		// No absorption on the controller's own turn.
		if(thisCard().controllingPlayer == GC().GetCurrentPlayer())
		{
			return damageAmount;
		}
		int resourcesLeft = thisCard().controllingPlayer.GetResourcesThisTurn();
		int damageAmountLeft = damageAmount;
		// Example: 4 damage, 2 resources, 0 absorbed so far. Two points are absorbed, resources
		// drop to 0, and 2 is returned.
		for (int i = 0; i < maxDamageReducedPerRound; i++)
		{
			if (damageReducedThisRound >= maxDamageReducedPerRound || resourcesLeft == 0 || damageAmountLeft == 0)
				break;
			damageAmountLeft--;
			damageReducedThisRound++;
			resourcesLeft--;
		}
		thisCard().controllingPlayer.SetResourcesThisTurn(resourcesLeft);
		return damageAmountLeft;
	}

	public override void OnTurnEnded(TurnEndedEvent gameEvent)
	{
		base.OnTurnEnded(gameEvent);
		// The cap counter resets on every turn-end event this effect receives.
		damageReducedThisRound = 0;
	}
}
