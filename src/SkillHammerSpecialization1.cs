/*
 * On its controller's turn, when their hero damages a creature while a hammer is equipped, a roll
 * may stack a trigger that applies affectToApply to that creature. The creature reaches
 * AbilityFunction through targetSummon.
 */
using UnityEngine;

public class SkillHammerSpecialization1 : Ability
{
	public CardEffect affectToApply;
	private Creature targetSummon;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetSummon.IsInPlay ()) {
			targetSummon.ApplyCardEffect (affectToApply, this);
		}
	}

	public override void OnCharacterDamaged (CharacterDamagedEvent gameEvent)
	{
		if (gameEvent.attackerCard == thisCard ().controllingPlayer.GetHero () && gameEvent.defenderCard is Creature) {
			if (GC ().GetCurrentPlayer () == thisCard ().controllingPlayer && thisCard ().controllingPlayer.currentWeapon != null 
				&& thisCard ().controllingPlayer.currentWeapon.weaponType == WeaponType.Hammer){
				// Integer Random.Range excludes the upper bound, so this draws 1 to 5 and succeeds
				// one time in five.
				if (Random.Range (1, 6) == 1) {
					targetSummon = (Creature)gameEvent.defenderCard;
					GC ().StackTrigger (this);
				}
			}
		}
	}
}
