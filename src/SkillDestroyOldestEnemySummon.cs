/*
 * Destroys the first card in the opponent's cardsInPlay list, if there is one.
 */
using UnityEngine;

public class SkillDestroyOldestEnemySummon : Ability
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        foreach (Card card in thisCard().controllingPlayer.GetOpponent().cardsInPlay)
        {
            card.controllingPlayer.DestroyCard(card);
            // Stops after one card, so at most one is destroyed.
            break;
        }
    }
}
