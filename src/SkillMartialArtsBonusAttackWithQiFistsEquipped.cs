/*
 * At the start of its controller's turn, if the equipped weapon comes from weaponTemplate, it
 * stacks a trigger that gives the controller's hero bonusAttacks extra attacks this turn.
 * CalculateTargets always returns that hero. CanTargetCard repeats the weapon check, so the hero
 * stops being a valid target once that weapon is gone.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillMartialArtsBonusAttackWithQiFistsEquipped : Ability 
{
	public int bonusAttacks = 1;
	public Weapon weaponTemplate;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character) {
			if (((Character)targetCard).IsInPlay ()) {
				((Character)targetCard).SetAttacksRemainingThisTurn (((Character)targetCard).GetAttacksRemainingThisTurn() + bonusAttacks);
			}
		}
	}

	public override List<Card> CalculateTargets (Character target = null)
	{
		List<Card> targets = new List<Card> ();
		targets.Add (thisCard ().controllingPlayer.GetHero ());
		return targets;
	}

	/// <summary>
	/// Weapons are matched by original template, so any copy made from weaponTemplate counts while
	/// a different weapon does not.
	/// </summary>
	public override bool CanTargetCard (Card targetCard)
	{
		return targetCard == thisCard ().controllingPlayer.GetHero () && thisCard ().controllingPlayer.currentWeapon != null
		&& thisCard ().controllingPlayer.currentWeapon.originalTemplate == weaponTemplate;
	}

	public override void OnTurnStarted (TurnStartedEvent gameEvent)
	{
		if (thisCard ().controllingPlayer == gameEvent.currentPlayer 
			&& thisCard ().controllingPlayer.currentWeapon != null
			&& thisCard ().controllingPlayer.currentWeapon.originalTemplate == weaponTemplate) {
			GC ().StackTrigger (this);
		}
	}
}
