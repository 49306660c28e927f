/*
 * Damages the opposing hero based on how many cards the controller has in play. Targeting,
 * CalculateTargets and the AI all point only at the opposing hero.
 */
using UnityEngine;
using System.Collections.Generic;

public class DamageEnemyHeroTimesSummonsInPlay : Ability
{
    public int damageMultiplier = 1;
    public DamageType damageType;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            // The count is taken at resolution. A multiplier of 2 with 3 cards in play deals 6,
            // and an empty board deals 0.
            int damage = (damageMultiplier * thisCard().controllingPlayer.cardsInPlay.Count);
            ((Character)targetCard).TakeDamageFrom(thisCard(), damage, damageType);
        }
    }

    public override List<Card> CalculateTargets(Character target = null)
    {
        List<Card> toReturn = new List<Card>();
        toReturn.Add(thisCard().controllingPlayer.GetOpponent().GetHero());
        return toReturn;
    }

    public override bool CanTargetCard(Card targetCard)
    {
        if (thisCard().controllingPlayer.GetOpponent().GetHero() == targetCard)
            return true;
        else
            return false;
    }

    //AI logic
    public override Character AIFindTarget()
    {
        if (CanTargetCard(thisCard().controllingPlayer.GetOpponent().GetHero()))
            return thisCard().controllingPlayer.GetOpponent().GetHero();
        else
            return null;
    }
}
