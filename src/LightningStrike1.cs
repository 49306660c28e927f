using System.Collections.Generic;

public class LightningStrike1 : Damage
{
	public override List<Card> CalculateTargets(Character target = null)
	{
		List<Card> list = new List<Card>();
		list.Add(target);
		if (target is Creature)
		{
			// A creature target also hits its neighbours on each side in play order; a creature at
			// an edge has one neighbour.
			int num = target.controllingPlayer.cardsInPlay.IndexOf(target);
			if (num - 1 >= 0)
			{
				list.Add(target.controllingPlayer.cardsInPlay[num - 1]);
			}
			if (num + 1 < target.controllingPlayer.cardsInPlay.Count)
			{
				list.Add(target.controllingPlayer.cardsInPlay[num + 1]);
			}
		}
		return list;
	}

	public override bool CanTargetCard(Card targetCard)
	{
		// Only the opposing hero or opposing creatures are valid.
		if (!(thisCard().controllingPlayer.GetOpponent().GetHero() == targetCard) && !thisCard().controllingPlayer.GetOpponent().cardsInPlay.Contains(targetCard))
		{
			return false;
		}
		return true;
	}

	public override Character AIFindTarget()
	{
		// The AI always aims at the opposing hero.
		if (CanTargetCard(thisCard().controllingPlayer.GetOpponent().GetHero()))
		{
			return thisCard().controllingPlayer.GetOpponent().GetHero();
		}
		return null;
	}
}
