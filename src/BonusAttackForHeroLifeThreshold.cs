/*
 * At the start of its controller's turn, if that hero's life is at or below lifeThreshold, queues
 * itself; resolving adds bonusAttacks to the target's remaining attacks.
 */
using UnityEngine;

public class BonusAttackForHeroLifeThreshold : Ability
{
	public int bonusAttacks = 1;
	public int lifeThreshold = 15;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character && ((Character)targetCard).IsInPlay ()) {
			((Character)targetCard).SetAttacksRemainingThisTurn(((Character)targetCard).GetAttacksRemainingThisTurn() + bonusAttacks); 
		}
	}

	public override void OnTurnStarted (TurnStartedEvent gameEvent)
	{
		// With the default 15, life 15 triggers and life 16 does not.
		if (thisCard().controllingPlayer == gameEvent.currentPlayer &&
			thisCard().controllingPlayer.GetHero().GetCurrentLife() <= lifeThreshold) {
			GC().StackTrigger(this);
		}
	}
}
