/*
 * Draws cards and lowers each drawn card's cost.
 */
using UnityEngine;

public class DrawCardsAndReduceCost : Ability {
	public int cardsToDraw;
	public int costToReduce;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		for(int i=0; i<cardsToDraw; i++)
		{
			Card card = thisCard().controllingPlayer.DrawACard();
			if(card != null)
			{
				// The cost is based on the unmodified cost, so any earlier modification is
				// replaced. It is floored at 0. A null draw, such as from an empty deck, is
				// skipped.
				card.SetModifiedManaCost(Mathf.Max(0, card.GetUnmodifiedManaCost() - costToReduce));
			}
		}
	}
}
