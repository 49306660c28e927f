/*
 * When this card deals positive damage to the opponent's hero it queues itself. On resolving, once
 * per point of its current attack, it removes the card at index 0 of the opponent's deck from the
 * game and puts a new copy of its template into its controller's deck at a random position.
 */
using UnityEngine;

public class Bandit1 : Ability
{
	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		for (int i = 0; i < ((Character)thisCard ()).GetCurrentAttack (); i++) {
			if (thisCard().controllingPlayer.GetOpponent().cardsInDeck.Count > 0) {
				Card card =  thisCard().controllingPlayer.GetOpponent().cardsInDeck[0];
				thisCard().controllingPlayer.GetOpponent().RemoveCardFromGame(card);
				Card newCard = thisCard().controllingPlayer.CreateCardFromTemplate(card.originalTemplate);
				// The position comes from Random.Range with an exclusive upper bound, so it is
				// below the current deck count.
				thisCard().controllingPlayer.PutCardIntoDeck(newCard, Random.Range(0, thisCard().controllingPlayer.cardsInDeck.Count));
			}
		}
	}

	public override void OnCharacterDamaged (CharacterDamagedEvent gameEvent)
	{
		if (gameEvent.amount > 0) {
			if (gameEvent.attackerCard == thisCard () && gameEvent.defenderCard == thisCard().controllingPlayer.GetOpponent().GetHero()) {
				GC ().StackTrigger (this);
			}
		}
	}
}
