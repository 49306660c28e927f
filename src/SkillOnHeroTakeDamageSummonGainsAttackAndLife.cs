/*
 * When the controller's hero takes more than 0 damage, it stacks a trigger. Each target still in
 * play gains 1 max life, restores 1 life and, if set, receives cardEffect.
 */
using UnityEngine;

public class SkillOnHeroTakeDamageSummonGainsAttackAndLife : ApplyCardEffectToAllFriendlySummons 
{
	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character) {
			if (((Character)targetCard).IsInPlay ()) {
				((Character)targetCard).maxLife += 1;
				((Character)targetCard).RestoreLifeFrom (thisCard (), 1, null);
				// An unassigned Unity object converts to false, so without a cardEffect only the
				// life gain happens.
				if (cardEffect) {
					((Character)targetCard).ApplyCardEffect (cardEffect, this);
				}
			}
		}
	}

	public override void OnCharacterDamaged (CharacterDamagedEvent gameEvent)
	{
		if (gameEvent.defenderCard == thisCard ().controllingPlayer.GetHero ()) {
			if (gameEvent.amount > 0) {
				GC ().StackTrigger (this);
			}
		}
	}
}
