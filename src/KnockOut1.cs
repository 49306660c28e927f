/*
 * Damages an opposing creature whose current life is at most lifeRemaining, then heals the
 * controller's hero by lifeToHeal. CanTargetCard limits targets to such creatures. AIFindTarget
 * picks the highest-life creature that both fits that limit and has life no greater than
 * damageAmount.
 */
using System.Collections.Generic;
using System.Linq;

public class KnockOut1 : Damage
{
	public int lifeRemaining;

	public int lifeToHeal;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character && ((Character)targetCard).IsInPlay())
		{
			((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
			thisCard().controllingPlayer.GetHero().RestoreLifeFrom(thisCard(), lifeToHeal);
		}
	}

	public override bool CanTargetCard(Card targetCard)
	{
		// With lifeRemaining 3, enemy creatures at 3 life or less qualify; heroes and friendly
		// creatures never do.
		if (targetCard is Creature && thisCard().controllingPlayer.GetOpponent().cardsInPlay.Contains(targetCard) && lifeRemaining >= ((Creature)targetCard).GetCurrentLife())
		{
			return true;
		}
		return false;
	}

	public override Character AIFindTarget()
	{
		List<Card> candidates = new List<Card>();
		candidates.AddRange(thisCard().controllingPlayer.GetOpponent().cardsInPlay);
		// Sorted from highest to lowest life, so the first match is the biggest qualifying
		// creature; returns null when none fits.
		foreach (Card card in candidates.OrderByDescending(x => ((Character)x).GetCurrentLife()))
		{
			if (((Creature)card).GetCurrentLife() <= damageAmount && CanTargetCard(card))
			{
				return (Character)card;
			}
		}
		return null;
	}
}
