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
			// The hero heals after the damage, whether or not it killed.
			thisCard().controllingPlayer.GetHero().RestoreLifeFrom(thisCard(), lifeToHeal);
		}
	}

	public override bool CanTargetCard(Card targetCard)
	{
		// Only opposing creatures whose current life is at most lifeRemaining are valid; heroes
		// never are.
		if (targetCard is Creature && thisCard().controllingPlayer.GetOpponent().cardsInPlay.Contains(targetCard) && lifeRemaining >= ((Creature)targetCard).GetCurrentLife())
		{
			return true;
		}
		return false;
	}

	public override Character AIFindTarget()
	{
		System.Collections.Generic.List<Card> list = new System.Collections.Generic.List<Card>();
		list.AddRange(thisCard().controllingPlayer.GetOpponent().cardsInPlay);
		// The AI tries the highest-life creatures first and takes the first that damageAmount
		// would kill and that is targetable.
		foreach (Card item in list.OrderByDescending((Card x) => ((Character)x).GetCurrentLife()))
		{
			if (((Creature)item).GetCurrentLife() <= damageAmount && CanTargetCard(item))
			{
				return (Character)item;
			}
		}
		return null;
	}
}
