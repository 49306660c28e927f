/*
 * Base cost modifier whose default returns the cost unchanged, for overriding.
 */
using UnityEngine;

public class GlobalCostModification : CardEffect {
    public virtual int ModifiedCostAmount(Card card, int currentCost) {
		return currentCost;
	}
}
