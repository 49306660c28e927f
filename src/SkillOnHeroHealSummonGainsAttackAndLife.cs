/*
 * When the controller's hero is healed by more than 0, it stacks a trigger. Each target character
 * still in play gets 1 extra max life, restores 1 life and then receives the inherited cardEffect.
 */
using UnityEngine;

public class SkillOnHeroHealSummonGainsAttackAndLife : ApplyCardEffectToAllFriendlySummons 
{
	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character) {
			if (((Character)targetCard).IsInPlay ()) {
				((Character)targetCard).maxLife += 1;
				((Character)targetCard).RestoreLifeFrom (thisCard (), 1, null);
				((Character)targetCard).ApplyCardEffect (cardEffect, this);
			}
		}
	}

	public override void OnCharacterHealed (CharacterHealedEvent gameEvent)
	{
		if (gameEvent.targetCard == thisCard().controllingPlayer.GetHero()) {
			if (gameEvent.amount > 0) {
				GC ().StackTrigger (this);
			}
		}
	}
}
