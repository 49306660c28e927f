/*
 * At the end of its controller's turn, if this is the equipped weapon and the next deck card is
 * Equipment, draws cards.
 */
using UnityEngine;

public class DrawCardsIfTopDeckEquip : Ability {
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
		// The count check guards the read of cardsInDeck[0], which is treated as the next card.
		if(thisCard().controllingPlayer == gameEvent.player && thisCard() == thisCard().controllingPlayer.currentWeapon && thisCard().controllingPlayer.cardsInDeck.Count > 0 && thisCard().controllingPlayer.cardsInDeck[0] is Equipment)
		{
			GC().StackTrigger(this);
		}
	}
}
