/*
 * Targets every opposing creature whose current life is at most maxLifeAffected, applying the
 * effect from the inherited ApplyCardEffect.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlindingFlash1 : ApplyCardEffect
{
	public int maxLifeAffected = 3;

	public override List<Card> CalculateTargets (Character target)
	{
		List<Card> targets = new List<Card> ();
		foreach (Card c in thisCard().controllingPlayer.GetOpponent().cardsInPlay) {
			if (((Character)c).GetCurrentLife() <= maxLifeAffected) {
				targets.Add(c);
			}
		}
		return targets;
	}

	/// <summary>
	/// The AI returns the controller's hero once any such creature exists, and null otherwise.
	/// </summary>
	public override Character AIFindTarget ()
	{
		foreach (Card c in thisCard().controllingPlayer.GetOpponent().cardsInPlay) {
			if (((Character)c).GetCurrentLife() <= maxLifeAffected) {
				return thisCard().controllingPlayer.GetHero();
			}
		}
		return null;
	}
}
