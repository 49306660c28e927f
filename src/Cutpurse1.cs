/*
 * Fires when this card deals positive damage to the opposing hero. Each step removes the top card
 * of the opponent's deck from the game and makes a fresh card from its template for the
 * controller.
 */
using UnityEngine;
public class Cutpurse1 : Ability
{
    public int cardsToMillAndCopy;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        for (int i = 0; i < cardsToMillAndCopy; i++)
        {
            // Once the opponent's deck is empty, the remaining steps do nothing.
            if (thisCard().controllingPlayer.GetOpponent().cardsInDeck.Count > 0)
            {
                Card copying = thisCard().controllingPlayer.GetOpponent().cardsInDeck[0];
                thisCard().controllingPlayer.GetOpponent().RemoveCardFromGame(copying);
                Card copied = thisCard().controllingPlayer.CreateCardFromTemplate(copying.originalTemplate);
                // Unity's integer Random.Range excludes its upper bound, so with 4 cards the index
                // is 0 to 3. With an empty deck the index is 0.
                thisCard().controllingPlayer.PutCardIntoDeck(copied, Random.Range(0, thisCard().controllingPlayer.cardsInDeck.Count));
            }
        }
    }

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if (gameEvent.amount > 0 && gameEvent.attackerCard == thisCard() && gameEvent.defenderCard == thisCard().controllingPlayer.GetOpponent().GetHero())
            GC().StackTrigger(this);
    }
}
