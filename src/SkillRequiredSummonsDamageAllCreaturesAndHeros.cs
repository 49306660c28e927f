/*
 * Deals baseDamage of damageType to every card in play on both sides and to both heroes. It can be
 * used only while the controller has at least requiredSummons cards in play. CanTargetCard adds
 * that count check to the base rule, and AIFindTarget gives the AI the opponent's hero when the
 * check passes.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillRequiredSummonsDamageAllCreaturesAndHeros : Ability 
{
	public int baseDamage;
	public DamageType damageType;
	public int requiredSummons;
	
	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if(targetCard is Character){
			// Targets no longer in play when this resolves are skipped.
			if (((Character)targetCard).IsInPlay())
			{
				((Character)targetCard).TakeDamageFrom(thisCard(), baseDamage, damageType);
			}
		}
	}

	public override List<Card> CalculateTargets (Character target = null)
	{
		List<Card> targets = new List<Card> ();
		foreach (Card card in thisCard().controllingPlayer.cardsInPlay) {
			targets.Add (card);
		}
		foreach (Card card in thisCard().controllingPlayer.GetOpponent().cardsInPlay) {
			targets.Add (card);
		}
		// Heroes are added after the boards, so every creature is listed before either hero.
		targets.Add (thisCard ().controllingPlayer.GetHero ());
		targets.Add (thisCard ().controllingPlayer.GetOpponent().GetHero ());
		return targets;
	}

	public override bool CanTargetCard (Card targetCard)
	{
		if (base.CanTargetCard (targetCard) && thisCard ().controllingPlayer.cardsInPlay.Count >= requiredSummons) {
			return true;
		} 
		return false;
	}

	public override Character AIFindTarget ()
	{
		if (thisCard ().controllingPlayer.cardsInPlay.Count >= requiredSummons 
		    && CanTargetCard (thisCard ().controllingPlayer.GetOpponent ().GetHero ())) {
			return thisCard ().controllingPlayer.GetOpponent ().GetHero ();
		}
		return null;
	}
}
