/*
 * Damages a creature the opponent has in play and gives the controller's hero armorToGain armor.
 * It then creates one random Equipment card of level cardLevel and puts it into the controller's
 * deck at a random position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class ProtectorsHand1 : Damage
{
	public int armorToGain;
	public int cardLevel = 1;
	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		((Creature)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
		thisCard().controllingPlayer.GetHero().AddArmor(thisCard(), armorToGain);
		
		List<Card> possibleCards = MS().rogueLikeMenu.rogueLikeDeckMenu.GetAllCardsForLevel(cardLevel);
		
		// Iterates a snapshot, because cards are removed from possibleCards inside the loop.
		foreach(Card card in possibleCards.ToArray())
        {
            if(!(card is Equipment))
            {
                possibleCards.Remove(card);
            }
        }
		
		Card chosenCard = possibleCards[UnityEngine.Random.Range(0, possibleCards.Count)];
		Card cardToAdd = thisCard().controllingPlayer.CreateCardFromTemplate(chosenCard);
		// Integer Range excludes the upper bound: with 10 cards in the deck the position is 0 to
		// 9, and with an empty deck it is 0.
		thisCard().controllingPlayer.PutCardIntoDeck(cardToAdd, UnityEngine.Random.Range(0, thisCard().controllingPlayer.cardsInDeck.Count));
	}

    public override bool CanTargetCard(Card targetCard)
    {
        return base.CanTargetCard(targetCard) && thisCard().controllingPlayer.GetOpponent().cardsInPlay.Contains(targetCard);
    }
}
