/*
 * Summons fresh copies of a creature template, capped by the room left under seven cards in play.
 * It then removes one armor from the controller's hero for each copy actually summoned. It can
 * only target while fewer than seven cards are in play.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class MountainsArise1 : Ability
{
	public Creature creatureToSummon;
	public int copiesToSummon;
	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// With 5 cards in play and copiesToSummon 4, only 2 copies are summoned and 2 armor is
		// removed.
		int copiesSummoned = Mathf.Min(copiesToSummon, 7-thisCard().controllingPlayer.cardsInPlay.Count);
		
		for(int i = 0; i < copiesSummoned; i ++)
		{
			Card summonedCreature = thisCard().controllingPlayer.CreateCardFromTemplate(this.creatureToSummon);
			thisCard().controllingPlayer.SummonCreature((Creature)summonedCreature);
		}
		thisCard().controllingPlayer.GetHero().RemoveArmor(thisCard(), copiesSummoned);
	}

    public override bool CanTargetCard(Card targetCard)
    {
        return base.CanTargetCard(targetCard) && thisCard().controllingPlayer.cardsInPlay.Count < 7;
    }
}
