/*
 * Summons one non-collectible copy of the newest creature in the opponent's discard pile for the
 * controller if the board has fewer than seven cards. The controller's hero is the only allowed
 * target, and only while such a creature exists.
 */
using UnityEngine;

public class CopyLastCreatureFromOpponentsGraveyard : Ability
{
	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// Min(1, …) gives 1 when there is room and 0 on a full board, so the outer loop runs at
		// most once.
		int numberOfCopies = Mathf.Min(1, Mathf.Max(0, 7 - thisCard().controllingPlayer.cardsInPlay.Count));
		for (int i = 0; i < numberOfCopies ; i++) {
			// Scans from the newest card backwards and stops at the first creature; with none,
			// nothing is summoned.
			for (int j = thisCard().controllingPlayer.GetOpponent().cardsInDiscardPile.Count - 1; j >= 0 ; j--) {
				if (thisCard().controllingPlayer.GetOpponent().cardsInDiscardPile [j] is Creature) {
					Card newCard = thisCard().controllingPlayer.CreateCardFromTemplate(thisCard().controllingPlayer.GetOpponent().cardsInDiscardPile[j].originalTemplate);
					newCard.collectible = false;
					thisCard ().controllingPlayer.SummonCreature ((Creature)newCard, false);
					break;
				}
			}
		}
	}

	public override Character AIFindTarget ()
	{
		if (CanTargetCard(thisCard().controllingPlayer.GetHero())) {
			return thisCard().controllingPlayer.GetHero();
		}
		return null;
	}

	/// <summary>
	/// The base rule must pass before the pile is scanned.
	/// </summary>
	public override bool CanTargetCard (Card targetCard)
	{
		if (base.CanTargetCard(targetCard)) {
			bool foundCreature = false;
			for (int j = thisCard().controllingPlayer.GetOpponent().cardsInDiscardPile.Count - 1; j >= 0 ; j--) {
				if (thisCard().controllingPlayer.GetOpponent().cardsInDiscardPile [j] is Creature) {
					foundCreature = true;
					break;
				}
			}
			if (foundCreature && targetCard == thisCard().controllingPlayer.GetHero()) {
				return true;
			}
		}
		return false;
	}
}
