/*
 * Damages a creature the opponent has in play and gives the controller's hero armorToGain armor.
 * It then puts cardsToCreate cards into the controller's hand, each chosen at random from the
 * level 1 card list after it is filtered down to Equipment.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class ProtectorsGlory1 : Damage
{
	public int armorToGain;
	public int cardsToCreate;
	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		((Creature)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
		thisCard().controllingPlayer.GetHero().AddArmor(thisCard(), armorToGain);
		
		List<Card> possibleCards = MS().rogueLikeMenu.rogueLikeDeckMenu.GetAllCardsForLevel(1);
		// Iterates a snapshot, because non-Equipment cards are removed from the same list.
		foreach(Card card in possibleCards.ToArray())
        {
            if(!(card is Equipment))
            {
                possibleCards.Remove(card);
            }
        }
		
		for(int i = 0; i < cardsToCreate; i ++)
		{
			// Each pick is independent, so duplicates can occur. At least one Equipment card must
			// remain, since Range(0, 0) returns 0 and indexing an empty list throws.
			Card cardToAdd = possibleCards[UnityEngine.Random.Range(0, possibleCards.Count)];
			Card card = thisCard().controllingPlayer.CreateCardFromTemplate(cardToAdd);
			thisCard().controllingPlayer.ReturnCardToHand(card);
		}
	}

    public override bool CanTargetCard(Card targetCard)
    {
        return base.CanTargetCard(targetCard) && thisCard().controllingPlayer.GetOpponent().cardsInPlay.Contains(targetCard);
    }
}
