/*
 * Ability that turns its controller's hand into hero armor, one point per card, and then discards
 * every card in that hand.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ThoughtBracers1 : Ability
{
    
    

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        int handTotal = thisCard().controllingPlayer.cardsInHand.Count;
        thisCard().controllingPlayer.GetHero().AddArmor(thisCard(), handTotal);
        // Iterates over a snapshot so that discards that change cardsInHand do not disturb the
        // loop; the armor was counted before any discard.
        foreach(Card card in thisCard().controllingPlayer.cardsInHand.ToArray())
            thisCard().controllingPlayer.DiscardCard(card);
    }
}
