/*
 * At the start of its controller's turn, draws cards if this is the equipped weapon and that
 * player has no cards in play.
 */
using UnityEngine;

public class DrawCardsIfNoSummonsEquip : Ability {
	public int cardsToDraw;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		for(int i=0; i<cardsToDraw; i++)
		{
			thisCard().controllingPlayer.DrawACard();
		}
	}

	public override void OnTurnStarted(TurnStartedEvent gameEvent)
	{
		if(thisCard().controllingPlayer == gameEvent.currentPlayer && thisCard().controllingPlayer.cardsInPlay.Count == 0 && thisCard() == thisCard().controllingPlayer.currentWeapon)
		{
			GC().StackTrigger(this);
		}
	}
}
