/*
 * Summons up to copiesToSummon non-collectible copies of creatureToSummon onto the controller's
 * board. CanTargetCard accepts only the own hero on top of the base rule, and AIFindTarget always
 * picks that hero.
 */
using UnityEngine;

public class SkillSpawnCreature : Ability 
{
	public Creature creatureToSummon;
	public int copiesToSummon;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// Capped by seven board slots: 5 in play and 3 copies give min(3, 2) = 2; 8 in play gives
		// 0.
		int toSummon = Mathf.Min (copiesToSummon, Mathf.Max (0, 7 - thisCard ().controllingPlayer.cardsInPlay.Count));
		for (int x = 0; x < toSummon; x++) {
			Creature spawnedCard = (Creature)thisCard ().controllingPlayer.CreateCardFromTemplate (creatureToSummon);
			spawnedCard.collectible = false;
			thisCard ().controllingPlayer.SummonCreature (spawnedCard);
		}
	}

	public override Character AIFindTarget ()
	{
		return thisCard ().controllingPlayer.GetHero ();
	}

	public override bool CanTargetCard (Card targetCard)
	{
		if (base.CanTargetCard (targetCard) 
		    && targetCard == thisCard ().controllingPlayer.GetHero ()) {
			return true;
		}
		return false;
	}
}
