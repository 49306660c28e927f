using UnityEngine;

public class GraveRobber1 : Ability
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// Copied to an array first because RemoveCardFromGame changes the opposing discard pile
		// during the loop.
		Card[] array = thisCard().controllingPlayer.GetOpponent().cardsInDiscardPile.ToArray();
		foreach (Card card in array)
		{
			thisCard().controllingPlayer.GetOpponent().RemoveCardFromGame(card);
			// Each card is replaced by a fresh copy from its template, placed at a random deck
			// position from 0 to Count - 1.
			Card card2 = thisCard().controllingPlayer.CreateCardFromTemplate(card.originalTemplate);
			thisCard().controllingPlayer.PutCardIntoDeck(card2, Random.Range(0, thisCard().controllingPlayer.cardsInDeck.Count));
		}
	}

	public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
	{
		// Fires only when this card deals positive damage to the opposing hero.
		if (gameEvent.amount > 0 && gameEvent.attackerCard == thisCard() && gameEvent.defenderCard == thisCard().controllingPlayer.GetOpponent().GetHero())
		{
			GC().StackTrigger(this);
		}
	}
}
