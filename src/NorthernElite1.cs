/*
 * Whenever any creature controlled by this card's player is damaged, stacks this ability. The
 * ability applies cardEffectTemplate to this card once per damage event.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class NorthernElite1 : Ability
{
	public CardEffect cardEffectTemplate;
	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		thisCard().ApplyCardEffect(cardEffectTemplate, this);
	}

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if(gameEvent.defenderCard is Creature && gameEvent.defenderCard.controllingPlayer == this.thisCard().controllingPlayer)
        {
            GC().StackTrigger(this);
        }
    }
}
