/*
 * At the end of its controller's turn, this creature draws cards, but only while it is in play.
 */
using UnityEngine;

public class DrawCardsEndTurnIfInPlay : Ability {
	public int cardsToDraw;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		for(int i=0; i<cardsToDraw; i++)
		{
			thisCard().controllingPlayer.DrawACard();
		}
	}

	public override void OnTurnEnded(TurnEndedEvent gameEvent)
	{
		if(thisCard().controllingPlayer == gameEvent.player && thisCard() is Creature && ((Creature)thisCard()).IsInPlay())
		{
			GC().StackTrigger(this);
		}
	}
}
