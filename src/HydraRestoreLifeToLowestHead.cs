/*
 * At the end of its controller's turn, if in play and at or above the life threshold, restores
 * lifeToRestore life. The recipient is the lowest-life creature among the controller's hydra heads
 * and this card itself.
 */
using System.Collections.Generic;

public class HydraRestoreLifeToLowestHead : Ability
{
	public int lifeToRestore = 3;

	public List<Card> hydraHeadTemplates = new List<Card>();

	public float lifeThreshold;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		Creature lowestHead = null;
		// The comparison is strict, so ties keep the earlier card: with lives 5, 2 and 2 in play
		// order, the first 2 is chosen.
		foreach (Creature candidate in thisCard().controllingPlayer.cardsInPlay.ToArray())
		{
			if (hydraHeadTemplates.Contains(candidate.originalTemplate) || candidate == thisCard())
			{
				if (lowestHead == null || candidate.GetCurrentLife() < lowestHead.GetCurrentLife())
				{
					lowestHead = candidate;
				}
			}
		}
		// Stays null only when neither this card nor any head is among the controller's cards in
		// play.
		if (lowestHead != null)
		{
			lowestHead.RestoreLifeFrom(thisCard(), lifeToRestore);
		}
	}

	public override void OnTurnEnded(TurnEndedEvent gameEvent)
	{
		if (((Creature)thisCard()).IsInPlay() && ((Creature)thisCard()).GetCurrentLife() >= ((Creature)thisCard()).maxLife * lifeThreshold && thisCard().controllingPlayer == GC().GetCurrentPlayer())
		{
			GC().StackTrigger(this);
		}
	}
}
