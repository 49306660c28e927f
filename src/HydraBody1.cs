/*
 * Handles the destruction of a card made from one of hydraHeadTemplates. If no head creature with
 * life above zero remains on the controller's side, a trigger sets this hero's life to zero.
 */
using System.Collections.Generic;

public class HydraBody1 : Ability
{
	public List<Card> hydraHeadTemplates = new List<Card>();

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		((Hero)thisCard()).SetCurrentLife(0);
	}

	public override void OnCardDestroyed(CardDestroyedEvent gameEvent)
	{
		if (!hydraHeadTemplates.Contains(gameEvent.card.originalTemplate))
		{
			return;
		}
		// Heads still listed in play at zero life do not count as living.
		int livingHeads = 0;
		foreach (Creature creature in thisCard().controllingPlayer.cardsInPlay.ToArray())
		{
			if (hydraHeadTemplates.Contains(creature.originalTemplate) && creature.GetCurrentLife() > 0)
			{
				livingHeads++;
			}
		}
		if (livingHeads == 0)
		{
			GC().StackTrigger(this);
		}
	}
}
