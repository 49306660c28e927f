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
		// Reacts only when a head is destroyed.
		if (!hydraHeadTemplates.Contains(gameEvent.card.originalTemplate))
		{
			return;
		}
		int num = 0;
		Card[] array = thisCard().controllingPlayer.cardsInPlay.ToArray();
		foreach (Creature creature in array)
		{
			// Heads still listed in play but at zero life do not count as living.
			if (hydraHeadTemplates.Contains(creature.originalTemplate) && creature.GetCurrentLife() > 0)
			{
				num++;
			}
		}
		// With no living head left, the trigger sets the body's life to 0.
		if (num == 0)
		{
			GC().StackTrigger(this);
		}
	}
}
