/*
 * Targets only an opposing creature in play whose current life is at or below a threshold. The
 * threshold is either lifeRemaining or lifeRemaining percent of its max life.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class DamageEnemySummonLifeThreshold : Damage
{
    public int lifeRemaining;
    public bool isLifePercentage;
    public bool moveToDeck;
    public bool moveToHand;

    /// <summary>
    /// The creature is damaged. If it leaves play as a result, the flags can take it: the card is
    /// removed from the game, and fresh copies from its template go to the controller's deck at a
    /// random position, to their hand, or both.
    /// </summary>
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
            // Only a creature this damage removed from play is taken. A survivor stays with the
            // opponent, damaged.
            if (((Character)targetCard).IsInPlay() == false)
            {
                if (moveToDeck)
                {
                    Card toRemove = targetCard;
                    thisCard().controllingPlayer.GetOpponent().RemoveCardFromGame(toRemove);
                    Card newCopy = thisCard().controllingPlayer.CreateCardFromTemplate(toRemove.originalTemplate);
                    // Integer Random.Range excludes the upper bound, so with 5 cards the position
                    // is 0 to 4.
                    thisCard().controllingPlayer.PutCardIntoDeck(newCopy, Random.Range(0, thisCard().controllingPlayer.cardsInDeck.Count));
                }
                if (moveToHand)
                {
                    Card toRemove = targetCard;
                    thisCard().controllingPlayer.GetOpponent().RemoveCardFromGame(toRemove);
                    Card newCopy = thisCard().controllingPlayer.CreateCardFromTemplate(toRemove.originalTemplate);
                    thisCard().controllingPlayer.ReturnCardToHand(newCopy);
                }
            }
        }
    }

    public override bool CanTargetCard(Card targetCard)
    {
        if (targetCard is Creature && thisCard().controllingPlayer.GetOpponent().cardsInPlay.Contains(targetCard))
        {
            if (isLifePercentage)
            {
                // Example: lifeRemaining 50 with max life 8 gives 4.0, so the creature qualifies
                // at 4 life or less.
                if (lifeRemaining * 0.01f * ((Creature)targetCard).maxLife >= ((Creature)targetCard).GetCurrentLife())
                    return true;
            }
            else
            {
                // Fixed example: lifeRemaining 2 accepts creatures at 2 life or less.
                if (lifeRemaining >= ((Creature)targetCard).GetCurrentLife())
                    return true;
            }
        }
        return false;
    }

    //AI logic
    public override Character AIFindTarget()
    {
        List<Card> candidateList = new List<Card>();
        candidateList.AddRange(thisCard().controllingPlayer.GetOpponent().cardsInPlay);

        // The loop returns on the first match, which is the highest-life creature passing both
        // tests. With no match, the AI plays nothing.
        foreach (Card c in candidateList.OrderByDescending(x => (((Character)x).GetCurrentLife())))
        {
            if (((Creature)c).GetCurrentLife() <= damageAmount && CanTargetCard(c))
                return (Character)c;
        }
        return null;
    }
}
