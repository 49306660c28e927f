/*
 * Damages every opposing creature in play and the opposing hero. The amount grows with the current
 * round and is read as each target resolves.
 */
using UnityEngine;
using System.Collections.Generic;

public class DamageAllEnemyCreaturesAndHeroTimesTurns : Ability
{
    public int baseDamageMultiplier;
    public DamageType damageType;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            // Example: a multiplier of 2 in round 4 deals 8 damage per target. Round 0 deals 0.
            int dmg = baseDamageMultiplier* GC().GetCurrentRound();
            ((Character)targetCard).TakeDamageFrom(thisCard(), dmg, damageType);
        }
    }

    public override List<Card> CalculateTargets(Character target = null)
    {
        List<Card> toReturn = new List<Card>();
        foreach (Card card in thisCard().controllingPlayer.GetOpponent().cardsInPlay)
        {
            toReturn.Add(card);
        }
        toReturn.Add(thisCard().controllingPlayer.GetOpponent().GetHero());

        return toReturn;
    }
}
