/*
 * Draws cards equal to half the hero's Priest level, rounded down. It may only target its own
 * hero, and only while the deck is not empty.
 */
using UnityEngine;

public class DivineKnowledge : Ability {

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// Example: Priest level 5 gives floor(2.5) = 2 draws. Level 1 gives none.
		for(int i=0; i<Mathf.FloorToInt(thisCard().controllingPlayer.GetHero().GetLevelForClass(HeroClass.Priest)/2f); i++)
		{
			thisCard().controllingPlayer.DrawACard();
		}
	}

	public override Character AIFindTarget()
	{
		// With an empty deck the AI declines to cast.
		if (thisCard().controllingPlayer.cardsInDeck.Count < 1)
		{
			return null;
		}
		return thisCard().controllingPlayer.GetHero();
	}

	public override bool CanTargetCard(Card targetCard)
	{
		if (targetCard.controllingPlayer.cardsInDeck.Count < 1)
		{
			return false;
		}
		return targetCard == thisCard().controllingPlayer.GetHero();
	}
}
