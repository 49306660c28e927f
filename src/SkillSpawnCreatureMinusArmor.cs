/*
 * Spawns creatures like its base class but first removes armorToRemove armor from the controller's
 * hero. CanTargetCard and AIFindTarget both refuse while the hero has less armor than that.
 * Otherwise they defer to the base rules, which require the own hero.
 */
using UnityEngine;

public class SkillSpawnCreatureMinusArmor : SkillSpawnCreature 
{
	public int armorToRemove;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// Armor is removed before the summons, so it is spent even when the board is full and no
		// copy is made.
		thisCard ().controllingPlayer.GetHero ().RemoveArmor (thisCard(), armorToRemove);
		
		int toSummon = Mathf.Min (copiesToSummon, Mathf.Max (0, 7 - thisCard ().controllingPlayer.cardsInPlay.Count));
		for (int x = 0; x < toSummon; x++) {
			Creature spawnedCard = (Creature)thisCard ().controllingPlayer.CreateCardFromTemplate (creatureToSummon);
			spawnedCard.collectible = false;
			thisCard ().controllingPlayer.SummonCreature (spawnedCard);
		}
	}

	public override Character AIFindTarget ()
	{
		if (thisCard ().controllingPlayer.GetHero ().GetCurrentArmor () >= armorToRemove) {
			return base.AIFindTarget ();
		} 
		return null;
	}

	public override bool CanTargetCard (Card targetCard)
	{
		if (thisCard ().controllingPlayer.GetHero ().GetCurrentArmor () < armorToRemove) {
			return false;
		}
		return base.CanTargetCard (targetCard);
	}
}
