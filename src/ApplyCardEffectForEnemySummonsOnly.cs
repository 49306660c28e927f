/*
 * Allows only cards found in the opponent's cardsInPlay as targets, replacing the inherited
 * targeting check.
 */
using UnityEngine;

public class ApplyCardEffectForEnemySummonsOnly : ApplyCardEffect
{
    public override bool CanTargetCard(Card targetCard)
    {
        return thisCard().controllingPlayer.GetOpponent().cardsInPlay.Contains(targetCard);

    }
}
