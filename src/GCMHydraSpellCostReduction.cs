/*
 * Changes its controller's spell costs for spells with cardTag while this creature is in play and
 * its life is at or above lifeThreshold of max life.
 */
using UnityEngine;

public class GCMHydraSpellCostReduction : GlobalCostModification {
	public float lifeThreshold;
	public int modifiedAmount;
	public CardTag cardTag;

	public override int ModifiedCostAmount(Card card, int currentCost)
	{
		if(card is Spell && card.hasTag(cardTag) && card.controllingPlayer == thisCard().controllingPlayer && ((Creature)thisCard()).IsInPlay() && ((Creature)thisCard()).GetCurrentLife() >= (((Creature)thisCard()).maxLife * lifeThreshold))
		{
			// modifiedAmount is added, so a negative value lowers the cost, floored at 0. Example:
			// threshold 0.5 with max life 10 requires life of at least 5.
			return Mathf.Max(0, currentCost + modifiedAmount);
		}
		return currentCost;
	}
}
