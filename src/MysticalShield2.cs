/*
 * Targets the controller's hero. While this card is the controller's delayed card, each damage
 * event on that hero stores the damage amount and stacks this ability. On resolution the ability
 * gives the hero that much armor and discards this card if it is still the delayed card.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class MysticalShield2 : Ability
{
	public int armorAmount;
	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{		
		if(targetCard is Hero)
		{
			((Hero)targetCard).AddArmor(this.thisCard(), armorAmount);
			if(this.thisCard().controllingPlayer.delayedCard == this.thisCard())
			{
				this.thisCard().controllingPlayer.DiscardCard(this.thisCard());
			}
		}
	}
	
	public override List<Card> CalculateTargets(Character target = null)
	{
		List<Card> targetList = new List<Card>();
		targetList.Add(this.thisCard().controllingPlayer.GetHero());
		
		return targetList;
	}
	
	public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
	{
		if(gameEvent.defenderCard == this.thisCard().controllingPlayer.GetHero())
        {
            if(this.thisCard().controllingPlayer.delayedCard == this.thisCard())
            {
                // The field is overwritten rather than added to, so a hit of 5 damage leads to 5
                // armor.
                armorAmount = gameEvent.amount;
                GC().StackTrigger(this);
            }
        }
	}
}
