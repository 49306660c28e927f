/*
 * While this weapon is equipped, any damage above zero to the opposing hero stacks this ability.
 * The ability makes the opponent discard the card at index 0 of their hand, if the hand has any
 * cards, so the choice is by position, not at random.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class ReapersBlade1 : Ability
{	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if(thisCard().controllingPlayer.GetOpponent().cardsInHand.Count > 0)
        {
            thisCard().controllingPlayer.GetOpponent().DiscardCard(thisCard().controllingPlayer.GetOpponent().cardsInHand[0]);
        }
	}
	
	public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
	{
		if(gameEvent.amount > 0 && gameEvent.defenderCard == thisCard().controllingPlayer.GetOpponent().GetHero() && ((Weapon)thisCard()).IsEquipped())
		{
            GC().StackTrigger(this);
		}
	}
}
