/*
 * Deals the controller's hero's current attack times damageMultiplier, with the equipped weapon's
 * damage type; any card can be targeted only while a weapon is equipped.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Assassinate : Ability
{
	public int damageMultiplier = 3;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character && ((Character)targetCard).IsInPlay ()) {
			((Character)targetCard).TakeDamageFrom (thisCard (), DamageAmount (targetCard), thisCard().controllingPlayer.currentWeapon.damageType);
		}
	}

	private int DamageAmount (Card target)
	{
		// Example: hero attack 4 with the default multiplier 3 gives 12; the target argument does
		// not change the result.
		return thisCard().controllingPlayer.GetHero().GetCurrentAttack () * damageMultiplier;
	}

	public override bool CanTargetCard (Card targetCard)
	{
		return thisCard().controllingPlayer.currentWeapon != null;
	}

	/// <summary>
	/// AI order: the opponent's hero if the hit would kill it, else the opposing creature with the
	/// most life that the hit would kill, else the opponent's hero anyway.
	/// </summary>
	public override Character AIFindTarget ()
	{
		if (CanTargetCard(thisCard().controllingPlayer.GetOpponent().GetHero()) && DamageAmount(thisCard().controllingPlayer.GetOpponent().GetHero()) >= thisCard().controllingPlayer.GetOpponent().GetHero().GetCurrentLife()) {
			return thisCard().controllingPlayer.GetOpponent().GetHero();
		}
		var cards = new List<Card> ();
		cards.AddRange (thisCard().controllingPlayer.GetOpponent ().cardsInPlay);
		foreach (Card card in cards.OrderByDescending(x=>((Character)x).GetCurrentLife())) {
			if (((Creature)card).GetCurrentLife() <= DamageAmount (card) && CanTargetCard (card)) {
				return (Character)card;
			}
		}
		if (CanTargetCard (thisCard ().controllingPlayer.GetOpponent ().GetHero ())) {
			return thisCard ().controllingPlayer.GetOpponent ().GetHero ();
		}
		return null;
	}
}
