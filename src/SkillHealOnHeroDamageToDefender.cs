/*
 * Heals the controller's hero by the damage it deals on its own turn, optionally only while its
 * life is at or below lifeLimit. OnCharacterDamaged stores the amount in lifeToHeal and stacks the
 * trigger. CalculateTargets names the hero, and AbilityFunction heals it only while a weapon is
 * equipped.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillHealOnHeroDamageToDefender : Ability 
{
	private int lifeToHeal;
	public int lifeLimit = -1;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Hero && thisCard().controllingPlayer.currentWeapon) {
			((Character)targetCard).RestoreLifeFrom (thisCard (), lifeToHeal, null);
		}
	}

	public override List<Card> CalculateTargets (Character target)
	{
		List<Card> targets = new List<Card>();
		targets.Add (thisCard ().controllingPlayer.GetHero ());
		return targets;
	}

	public override void OnCharacterDamaged (CharacterDamagedEvent gameEvent)
	{
		// Zero or below, such as the default -1, turns the life check off; with lifeLimit 10, a
		// hero at 11 life gets no heal.
		if (lifeLimit > 0) {
			//Check that the hero is not more than the required amount of life
			if (thisCard ().controllingPlayer.GetHero ().GetCurrentLife () > lifeLimit) {
				return;
			}
		}
		if (gameEvent.amount > 0) {
			if (gameEvent.attackerCard == thisCard().controllingPlayer.GetHero() && GC().GetCurrentPlayer() == thisCard().controllingPlayer){
				lifeToHeal = gameEvent.amount;
				GC().StackTrigger(this);
			}
		}
	}
}
