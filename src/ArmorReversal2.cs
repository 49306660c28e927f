/*
 * Reacts when its controller's hero is damaged while this card is the controller's delayed card:
 * it records the damage amount and type and queues itself. On resolving it moves the opponent
 * hero's armor onto the target hero, heals its own hero by the recorded amount, deals that much of
 * the recorded type to the opponent's hero, and discards itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArmorReversal2 : Damage
{
	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Hero) {
			if (damageAmount > 0) {
				if (thisCard().controllingPlayer.GetOpponent().GetHero().GetCurrentArmor() > 0) {
					((Hero)targetCard).AddArmor(thisCard(), thisCard().controllingPlayer.GetOpponent().GetHero().GetCurrentArmor());
					thisCard().controllingPlayer.GetOpponent().GetHero().RemoveArmor(thisCard(), thisCard().controllingPlayer.GetOpponent().GetHero().GetCurrentArmor());
				}
				thisCard().controllingPlayer.GetHero().RestoreLifeFrom(thisCard(), damageAmount);
				thisCard().controllingPlayer.GetOpponent().GetHero().TakeDamageFrom(thisCard(), damageAmount, damageType);
			}
		}
		// The discard runs even when the target is not a Hero or the recorded amount is zero.
		thisCard().controllingPlayer.DiscardCard(thisCard());
	}

	public override List<Card> CalculateTargets (Character target = null)
	{
		List<Card> targets = new List<Card> ();
		targets.Add (thisCard ().controllingPlayer.GetHero ());
		return targets;
	}

	public override void OnCharacterDamaged (CharacterDamagedEvent gameEvent)
	{
		if(gameEvent.defenderCard == thisCard().controllingPlayer.GetHero() && thisCard().controllingPlayer.delayedCard == thisCard()) {
			damageType = gameEvent.damageType;
			damageAmount = gameEvent.amount;
			// Amount and type are stored in the inherited fields so AbilityFunction reads them
			// when the trigger resolves.
			GC().StackTrigger(this);
		}
	}
}
