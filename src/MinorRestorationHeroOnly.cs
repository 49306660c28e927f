/*
 * Makes the inherited restoration effect target only the controlling player's own hero. The AI
 * picks that hero only while it carries at least one effect flagged as offensive and is a legal
 * target.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class MinorRestorationHeroOnly : MinorRestoration
{
    public override List<Card> CalculateTargets(Character target = null)
    {
        List<Card> cardList = new List<Card>();
        cardList.Add(this.thisCard().controllingPlayer.GetHero());
        return cardList;
    }

    public override Character AIFindTarget()
    {
        if (this.thisCard().controllingPlayer.GetHero().currentEffects.Count > 0)
        {
            Character hero = this.thisCard().controllingPlayer.GetHero();
            // Walks the effect list from the last index down and returns as soon as any one
            // offensive effect is found.
            for (int index = hero.currentEffects.Count - 1; index >= 0; --index)
            {
                if (hero.currentEffects[index].aiHintOffensive && this.CanTargetCard(hero))
                    return hero;
            }
        }
        return null;
    }
}
