/*
 * At the end of its controller's turn, while this Sigil is in play and resources this turn are
 * above zero, queues itself; resolving draws min(maxCardsToDraw, resources), so 3 and 2 draw 2.
 */
using UnityEngine;


public class Concentration1 : Ability
{
	public int maxCardsToDraw;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		for (int i = 0; i < Mathf.Min(maxCardsToDraw, thisCard().controllingPlayer.GetResourcesThisTurn()); i++) {
			thisCard().controllingPlayer.DrawACard();
		}
	}

	public override void OnTurnEnded (TurnEndedEvent gameEvent)
	{
		if (gameEvent.player == thisCard().controllingPlayer && ((Sigil)thisCard()).IsInPlay() && thisCard().controllingPlayer.GetResourcesThisTurn() > 0) {
			GC ().StackTrigger (this);
		}
	}
}
