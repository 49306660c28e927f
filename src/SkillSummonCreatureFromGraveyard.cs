/*
 * Puts a creature from the controller's discard pile straight onto the board. CanTargetCard
 * requires the base rule, at least one creature in the pile and the own hero as target.
 * AIFindTarget offers that hero only when all of this holds.
 */
using UnityEngine;

public class SkillSummonCreatureFromGraveyard : Ability
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// toSummon is 1 while fewer than seven cards are in play and 0 at seven or more, so a full
		// board summons nothing.
		int toSummon = Mathf.Min(1, Mathf.Max(0, 7 - thisCard().controllingPlayer.cardsInPlay.Count));
		for(int x = 0; x < toSummon; x++)
		{
			// Scans from the highest index down and takes the first creature found, the one
			// nearest the end of the pile.
			for(int y = thisCard().controllingPlayer.cardsInDiscardPile.Count - 1; y >= 0; y--)
			{
				if(thisCard().controllingPlayer.cardsInDiscardPile[y] is Creature)
				{
					Card spawnedCard = thisCard().controllingPlayer.cardsInDiscardPile[y];
					// The card is taken out of the discard list before SummonCreature, and the
					// return ends the method after this single summon.
					thisCard().controllingPlayer.cardsInDiscardPile.RemoveAt(y);
					thisCard().controllingPlayer.SummonCreature((Creature)spawnedCard);
					return;
				}
			}
		}
	}

	public override Character AIFindTarget ()
	{
		if (CanTargetCard (thisCard ().controllingPlayer.GetHero ())) {
			return thisCard ().controllingPlayer.GetHero ();
		}
		return null;
	}

	public override bool CanTargetCard (Card targetCard)
	{
		if (base.CanTargetCard (targetCard)) {
			bool hasCreature = false;
			for (int y = thisCard ().controllingPlayer.cardsInDiscardPile.Count - 1; y >= 0; y--) {
				if (thisCard ().controllingPlayer.cardsInDiscardPile [y] is Creature) {
					hasCreature = true;
					break;
				}
			}
			if (hasCreature 
				&& targetCard == thisCard ().controllingPlayer.GetHero ()) {
				return true;
			}
		}
		return false;
	}
}
