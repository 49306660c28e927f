/*
 * Deals Divine damage that grows with the controller's hero's Priest level, halved against targets
 * that are not Undead, and lets only Undead or Demon characters be targeted.
 */
using UnityEngine;
using System.Collections.Generic;

public class BanishUndead : Ability
{
	public int baseDamage;
	public int damagePerLevel;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character && ((Character)targetCard).IsInPlay ()) {
			int extraDamage = damagePerLevel * thisCard ().controllingPlayer.GetHero ().GetLevelForClass (HeroClass.Priest);
			int finalDamage = baseDamage + extraDamage;
			if (!((Character)targetCard).HasRace (Race.Undead)) {
				// Example: baseDamage 2, damagePerLevel 1 and level 3 give 5; a Demon takes
				// FloorToInt(2.5) = 2, an Undead takes 5.
				finalDamage = Mathf.FloorToInt (finalDamage / 2f);
			}
			((Character)targetCard).TakeDamageFrom (thisCard (), finalDamage, DamageType.Divine);
		}
	}

	/// <summary>
	/// Lists every Undead or Demon character: the controller's creatures, then the opponent's, then
	/// the controller's hero, then the opponent's hero.
	/// </summary>
	public override List<Card> CalculateTargets (Character target = null)
	{
		List<Card> targets = new List<Card> ();
		foreach (Card card in thisCard().controllingPlayer.cardsInPlay) {
			if (((Character)card).HasRace (Race.Undead) || ((Character)card).HasRace(Race.Demon)) {
				targets.Add (card);
			}
		}
		foreach (Card card in thisCard().controllingPlayer.GetOpponent().cardsInPlay) {
			if (((Character)card).HasRace (Race.Undead) || ((Character)card).HasRace(Race.Demon)) {
				targets.Add (card);
			}
		}
		if (thisCard().controllingPlayer.GetHero().HasRace (Race.Undead) || thisCard().controllingPlayer.GetHero().HasRace(Race.Demon)) {
			targets.Add (thisCard().controllingPlayer.GetHero ());
		}
		if (thisCard().controllingPlayer.GetOpponent().GetHero().HasRace (Race.Undead) || thisCard().controllingPlayer.GetOpponent().GetHero().HasRace(Race.Demon)) {
			targets.Add (thisCard().controllingPlayer.GetOpponent().GetHero ());
		}
		return targets;
	}

	public override bool CanTargetCard (Card targetCard)
	{
		// The cast to Character needs the target to be a Character.
		return ((Character)targetCard).HasRace (Race.Undead) || ((Character)targetCard).HasRace(Race.Demon);
	}

	/// <summary>
	/// The AI picks the first eligible opposing creature in board order and never picks a hero.
	/// </summary>
	public override Character AIFindTarget ()
	{
		foreach (Card card in thisCard().controllingPlayer.GetOpponent().cardsInPlay) {
			if (CanTargetCard (card)) {
				return (Character)card;
			}
		}
		return null;
	}
}
