using UnityEngine;

public class DrawCardsAndDiscard : Ability {
	public int cardsToDraw;
	public int cardsToDiscard;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		for(int i=0; i<cardsToDraw; i++)
		{
			thisCard().controllingPlayer.DrawACard();
		}
		// After drawing, discards from the front of the hand, one card per pass, until the hand is
		// empty.
		for(int i=0; i<cardsToDiscard && thisCard().controllingPlayer.cardsInHand.Count > 0; i++)
		{
			thisCard().controllingPlayer.DiscardCard(thisCard().controllingPlayer.cardsInHand[0]);
		}
	}
}
