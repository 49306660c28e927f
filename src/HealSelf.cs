/*
 * At the end of its controller's turn, while this character is in play, heals by healAmount. The
 * target is always the controller's hero rather than this card.
 */
using System.Collections.Generic;

public class HealSelf : Heal
{
	public override List<Card> CalculateTargets(Character target = null)
	{
		List<Card> targets = new List<Card>();
		targets.Add(thisCard().controllingPlayer.GetHero());
		return targets;
	}

	public override void OnTurnEnded(TurnEndedEvent gameEvent)
	{
		if (thisCard().controllingPlayer == gameEvent.player && ((Character)thisCard()).IsInPlay())
		{
			GC().StackTrigger(this);
		}
	}
}
