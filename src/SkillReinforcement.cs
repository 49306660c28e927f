using UnityEngine;

public class SkillReinforcement : Ability 
{
	private int armorToAdd;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		thisCard ().controllingPlayer.GetHero ().AddArmor (thisCard(), armorToAdd);
	}

	public override void OnCharacterDamaged (CharacterDamagedEvent gameEvent)
	{
		// Armour equals damage dealt by a friendly card in play; counter-attack damage is
		// excluded.
		if (thisCard ().controllingPlayer.cardsInPlay.Contains (gameEvent.attackerCard) && !gameEvent.isCounterAttack) {
			armorToAdd = gameEvent.amount;
			GC ().StackTrigger (this);
		}
	}
}
