/*
 * Summons non-collectible copies of the target creature's original template for the controller,
 * capped by the free space on a seven-card board.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class CopyCreature : Ability
{
	public int copiesToSummon;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// Example: copiesToSummon 3 with 5 in play makes 2; a full or overfull board makes 0.
		int numberOfCopies = Mathf.Min(copiesToSummon, Mathf.Max(0, 7 - thisCard().controllingPlayer.cardsInPlay.Count));
		for (int i = 0; i < numberOfCopies; i++) {
			Card newCard = thisCard().controllingPlayer.CreateCardFromTemplate(targetCard.originalTemplate);
			newCard.collectible = false;
			thisCard ().controllingPlayer.SummonCreature ((Creature)newCard, false);
		}
	}

	public override bool CanTargetCard (Card targetCard)
	{
		// A creature on either side can be targeted, but only while the controller has room on the
		// board.
		return targetCard is Creature && thisCard().controllingPlayer.cardsInPlay.Count < 7;
	}

	/// <summary>
	/// The AI tries only the opposing creature with the highest attack, then the controller's own;
	/// both fail when the controller's board is full.
	/// </summary>
	public override Character AIFindTarget ()
	{
		var enemyCharacters = new List<Character>();
		enemyCharacters.AddRange(thisCard().controllingPlayer.GetOpponent().cardsInPlay.ConvertAll<Character>(x=>(Character)x));

		enemyCharacters = enemyCharacters.OrderByDescending (x => x.GetCurrentAttack ()).ToList ();

		if (enemyCharacters.Count > 0 && CanTargetCard (enemyCharacters [0])) {
			return enemyCharacters [0];
		}

		var ownCharacters = new List<Character>();
		ownCharacters.AddRange(thisCard().controllingPlayer.cardsInPlay.ConvertAll<Character>(x=>(Character)x));

		ownCharacters = ownCharacters.OrderByDescending (x => x.GetCurrentAttack ()).ToList ();

		if (ownCharacters.Count > 0 && CanTargetCard (ownCharacters [0])) {
			return ownCharacters [0];
		}

		return null;
	}
}
