/*
 * Deals damage to every opposing creature in play and to the opposing hero. The amount is
 * baseDamage plus a per-level bonus taken from the controller hero's level in heroClassMultiplier.
 * CanTargetCard accepts the opposing hero or any opposing card in play, and the AI always answers
 * with the opposing hero.
 */
using UnityEngine;
using System.Collections.Generic;

public class DamageAllEnemyCreaturesAndHero : Ability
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
            // Example: base 1 with 2 per level at level 2 gives 5. If additionalDamageperLevel is
            // 0 or below, the level lookup is skipped.
            if (additionalDamageperLevel > 0)
                dmg += Mathf.FloorToInt(additionalDamageperLevel* thisCard().controllingPlayer.GetHero().GetLevelForClass(heroClassMultiplier));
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
        // The hero is appended after all the creatures, so an empty board still yields the hero as
        // the one target.
        toReturn.Add(thisCard().controllingPlayer.GetOpponent().GetHero());

        return toReturn;
    }

    public override bool CanTargetCard(Card targetCard)
    {
        if (thisCard().controllingPlayer.GetOpponent().GetHero() == targetCard || thisCard().controllingPlayer.GetOpponent().cardsInPlay.Contains(targetCard))
            return true;
        else
            return false;
    }

    //AI logic
    public override Character AIFindTarget()
    {
        return thisCard().controllingPlayer.GetOpponent().GetHero();
    }
}
