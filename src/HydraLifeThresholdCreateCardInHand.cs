/*
 * At the end of the current player's turn, a card may be created and put into the controller's
 * hand. This needs this creature in play, with life at least maxLife times lifeThreshold, and
 * controlled by that player. The card's template is picked at random from cardTemplates.
 */
using System.Collections.Generic;

public class HydraLifeThresholdCreateCardInHand : Ability
{
	public List<Card> cardTemplates = new List<Card>();

	public float lifeThreshold;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// The integer Random.Range excludes its upper bound, so each index from 0 to Count-1 can
		// be picked; the list needs at least one template.
		Card createdCard = thisCard().controllingPlayer.CreateCardFromTemplate(cardTemplates[UnityEngine.Random.Range(0, cardTemplates.Count)]);
		createdCard.controllingPlayer.ReturnCardToHand(createdCard);
	}

	public override void OnTurnEnded(TurnEndedEvent gameEvent)
	{
		// Compares against GC().GetCurrentPlayer() rather than the event's player.
		if (((Creature)thisCard()).IsInPlay() && ((Creature)thisCard()).GetCurrentLife() >= ((Creature)thisCard()).maxLife * lifeThreshold && thisCard().controllingPlayer == GC().GetCurrentPlayer())
		{
			GC().StackTrigger(this);
		}
	}
}
