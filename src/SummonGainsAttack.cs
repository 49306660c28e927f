/*
 * Grants a character one extra attack this turn. The AI helper gathers the controller's cards in
 * play that pass CanTargetCard and picks the one with the highest current attack.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class SummonGainsAttack : Ability
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            ((Character)targetCard).SetAttacksRemainingThisTurn(((Character)targetCard).GetAttacksRemainingThisTurn() + 1);
        }
    }

    public override Character AIFindTarget()
    {
        List<Card> targets = new List<Card>();
        using (IEnumerator<Card> enumerator = this.thisCard().controllingPlayer.cardsInPlay.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Card card = enumerator.Current;
                if (this.CanTargetCard(card))
                {
                    targets.Add(card);
                }
            }
        }
        // The ordering is deferred and runs only when First is called. An empty list returns null
        // before that.
        IOrderedEnumerable<Card> targetsByAttack = targets.OrderByDescending(x => ((Character)x).GetCurrentAttack(null));
        if (targets.Count > 0)
        {
            return (Character)targetsByAttack.First();
        }
        return null;
    }

    public override bool CanTargetCard(Card targetCard)
    {
        // Adds to the base rule that the target must be in the controller's own play area.
        return base.CanTargetCard(targetCard) && this.thisCard().controllingPlayer.cardsInPlay.Contains(targetCard);
    }
}
