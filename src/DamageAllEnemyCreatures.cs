/*
 * Deals damage to every creature the opponent has in play. CalculateTargets supplies each of them
 * as a separate target, and the opposing hero is not among them.
 */
using UnityEngine;
using System.Collections.Generic;

public class DamageAllEnemyCreatures : Ability
{
    public int baseDamage;
    public HeroClass heroClassMultiplier;
    public int additionalDamageperLevel;
    public DamageType damageType;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            int dmg = baseDamage;
            // The damage is baseDamage plus additionalDamageperLevel times the hero's level in
            // heroClassMultiplier. For example, base 2 with 1 per level at level 3 gives 5. A
            // bonus of 0 or less leaves plain baseDamage.
            if (additionalDamageperLevel > 0)
                dmg += Mathf.FloorToInt( additionalDamageperLevel* thisCard().controllingPlayer.GetHero().GetLevelForClass(heroClassMultiplier));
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

        return toReturn;
    }

    //AI logic
    public override Character AIFindTarget()
    {
        // Returns the opposing hero whenever the opponent has any card in play, and null on an
        // empty board.
        if (thisCard().controllingPlayer.GetOpponent().cardsInPlay.Count > 0)
            return thisCard().controllingPlayer.GetOpponent().GetHero();
        return null;
    }
}
