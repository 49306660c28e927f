/*
 * Applies cardEffect to the controller's cards in play that carry tagToMatch, or to all of them
 * when tagToMatch is CardTag.Any.
 */
using System.Collections.Generic;
using UnityEngine;

public class ApplyCardEffectToAllFriendlySummons : ApplyCardEffect
{
    public CardTag tagToMatch = CardTag.Any;
    public override List<Card> CalculateTargets(Character target)
    {
        List<Card> targets = new List<Card>();
        foreach (Card c in thisCard().controllingPlayer.cardsInPlay)
        {
            if (tagToMatch == CardTag.Any|| c.tags.Contains(tagToMatch))
            {
                targets.Add(c);
            }
        }       
        return targets;
    }
    /// <summary>
    /// Returns the controller's hero when at least one card in play passes the same tag filter used
    /// by CalculateTargets, and null otherwise.
    /// </summary>
    public override Character AIFindTarget()
    {
        foreach (Creature c in thisCard().controllingPlayer.cardsInPlay)
        {
            if (tagToMatch == CardTag.Any || c.tags.Contains(tagToMatch))
            {
                return thisCard().controllingPlayer.GetHero();
            }
        }
        return null;
    }
}
