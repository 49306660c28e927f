/*
 * Gives the controller's hero armor equal to each hit dealt by one of the controller's cards in
 * play, except counterattack damage. OnCharacterDamaged queues the amount and stacks a trigger,
 * and AbilityFunction consumes one queued amount per resolution.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillReinforcement : Ability 
{
	// Damage amounts, oldest first; each stacked trigger takes the oldest.
	private List<int> armorToAdd = new List<int>();

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// Hits of 3 then 5 queue [3, 5]; the first resolution adds 3 armor and leaves [5].
		thisCard ().controllingPlayer.GetHero ().AddArmor (thisCard(), armorToAdd[0]);
		armorToAdd.RemoveAt (0);
	}

	public override void OnCharacterDamaged (CharacterDamagedEvent gameEvent)
	{
		if (thisCard ().controllingPlayer.cardsInPlay.Contains (gameEvent.attackerCard) && !gameEvent.isCounterAttack) {
			armorToAdd.Add (gameEvent.amount);
			GC ().StackTrigger (this);
		}
	}
}
