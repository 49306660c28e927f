/*
 * When this card is attacked, stacks this ability. The ability deals 1 piercing damage to every
 * other card its controller has in play and to every card the opponent has in play.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class NorthernWarrior1 : Ability
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
        // Each loop iterates a ToArray snapshot, so the loop is not disturbed if the damage
        // changes cardsInPlay.
        foreach(Creature card in thisCard().controllingPlayer.cardsInPlay.ToArray())
        {
            if(card != this.thisCard())
            {
                card.TakeDamageFrom(thisCard(), 1, DamageType.Piercing);
            }
        }
		foreach(Card card in thisCard().controllingPlayer.GetOpponent().cardsInPlay.ToArray())
		{
			((Creature)card).TakeDamageFrom(thisCard(), 1, DamageType.Piercing);
		}
	}
	
	public override void OnCharacterAttacks(CharacterAttacksEvent gameEvent)
	{
		if(gameEvent.targetCard == this.thisCard())
		{
			GC().StackTrigger(this);
		}
	}
}
