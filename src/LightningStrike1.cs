/*
 * A Damage ability aimed at the opposing hero or one of the opponent's cards in play. A creature
 * target also brings in its immediate neighbours in its controller's cardsInPlay order.
 */
using System.Collections.Generic;

public class LightningStrike1 : Damage
{
	public override List<Card> CalculateTargets(Character target = null)
	{
		List<Card> targets = new List<Card>();
		targets.Add(target);
		if (target is Creature)
		{
			// A target at index 2 of five adds indices 1 and 3; a target at index 0 adds only
			// index 1.
			int targetIndex = target.controllingPlayer.cardsInPlay.IndexOf(target);
			if (targetIndex - 1 >= 0)
			{
				targets.Add(target.controllingPlayer.cardsInPlay[targetIndex - 1]);
			}
			if (targetIndex + 1 < target.controllingPlayer.cardsInPlay.Count)
			{
				targets.Add(target.controllingPlayer.cardsInPlay[targetIndex + 1]);
			}
		}
		return targets;
	}

	public override bool CanTargetCard(Card targetCard)
	{
		if (!(thisCard().controllingPlayer.GetOpponent().GetHero() == targetCard) && !thisCard().controllingPlayer.GetOpponent().cardsInPlay.Contains(targetCard))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// CanTargetCard always passes for the opposing hero, so the AI always picks that hero.
	/// </summary>
	public override Character AIFindTarget()
	{
		if (CanTargetCard(thisCard().controllingPlayer.GetOpponent().GetHero()))
		{
			return thisCard().controllingPlayer.GetOpponent().GetHero();
		}
		return null;
	}
}
