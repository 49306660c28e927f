/*
 * When the controller's hero deals positive damage that is not a counterattack to a creature while
 * this card is the equipped weapon, it records the defender and its board index and queues itself.
 * Resolving damages the creatures on each side of that index.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class CleavingAxe1 : Damage
{
	private Card defender;
	private int defenderIndex;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		((Character)targetCard).TakeDamageFrom (thisCard (), damageAmount, damageType);
	}

	public override List<Card> CalculateTargets (Character target = null)
	{
		List<Card> targets = new List<Card> ();
		// Example: index 2 hits indexes 1 and 3; index 0 has no left neighbour.
		int leftIndex = defenderIndex - 1;
		if (leftIndex >= 0) {
			targets.Add (defender.controllingPlayer.cardsInPlay[leftIndex]);
		}
		// If the defender has already left the board, its right neighbour has shifted into its
		// index, so that index is used instead of index + 1.
		if (defenderIndex < defender.controllingPlayer.cardsInPlay.Count) {
			int rightIndex;
			if (defender == defender.controllingPlayer.cardsInPlay[defenderIndex]) {
				rightIndex = defenderIndex + 1;
			} else {
				rightIndex = defenderIndex;
			}
			if (rightIndex < defender.controllingPlayer.cardsInPlay.Count) {
				targets.Add (defender.controllingPlayer.cardsInPlay[rightIndex]);
			}
		}
		return targets;
	}

	public override void OnCharacterDamaged (CharacterDamagedEvent gameEvent)
	{
		if (gameEvent.amount > 0 && gameEvent.attackerCard == thisCard().controllingPlayer.GetHero() && thisCard().controllingPlayer.currentWeapon == thisCard() && !gameEvent.isCounterAttack && !(gameEvent.defenderCard is Hero)) {
			defender = gameEvent.defenderCard;
			defenderIndex = defender.controllingPlayer.cardsInPlay.IndexOf(defender);
			GC().StackTrigger(this);
		}
	}
}
