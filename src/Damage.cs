/*
 * Base single-target damage: it deals damageAmount of damageType to a character still in play, and
 * many abilities here inherit from it. The AI choice runs in order: the opposing hero when
 * aiHintPrioritiseHero allows, then the toughest enemy creature the hit would kill, then the
 * opposing hero, then null.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Damage : Ability
{
    public int damageAmount;
    public DamageType damageType;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
        }
    }

    //AI logic
    public override Character AIFindTarget()
    {
        if (aiHintPrioritiseHero && CanTargetCard(thisCard().controllingPlayer.GetOpponent().GetHero()))
            return thisCard().controllingPlayer.GetOpponent().GetHero();

        List<Card> candidateList = new List<Card>();

        // The list is sorted by life from highest to lowest, so candidateList[0] is the
        // highest-life creature that still dies. With damageAmount 3 and creatures at 5, 3 and 1
        // life, the 3-life one is chosen.
        foreach (Card c in thisCard().controllingPlayer.GetOpponent().cardsInPlay.OrderByDescending(x => ((Character)x).GetCurrentLife()))
        {
            if (((Creature)c).GetCurrentLife() <= damageAmount && CanTargetCard(c))
                candidateList.Add(c);
        }

        if (candidateList.Count > 0)
        {
            return (Character)candidateList[0];
        }
        else if (CanTargetCard(thisCard().controllingPlayer.GetOpponent().GetHero()))
        {
            return thisCard().controllingPlayer.GetOpponent().GetHero();
        }
        return null;
    }
}
