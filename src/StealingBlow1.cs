/*
 * Damages an enemy creature whose current life is at most lifeRemaining, then heals the
 * controller's hero by lifeToHeal. When moveToDeck is set and the blow takes the creature out of
 * play, a new copy goes into the controller's deck.
 */
using System;
using System.Linq;
using UnityEngine;

public class StealingBlow1 : Damage
{
    public int lifeRemaining;
    public bool moveToDeck;
    public int lifeToHeal;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            ((Character)targetCard).TakeDamageFrom(this.thisCard(), this.damageAmount, this.damageType);
            if (!((Character)targetCard).IsInPlay() && this.moveToDeck)
            {
                var card = targetCard;
                // The defeated card is removed from the game on the opponent's side. A fresh copy
                // from its template then joins this player's deck.
                thisCard().controllingPlayer.GetOpponent().RemoveCardFromGame(card);
                var copy = this.thisCard().controllingPlayer.CreateCardFromTemplate(card.originalTemplate);
                // Integer Range excludes Count, so the insert position is 0 to Count-1.
                thisCard().controllingPlayer.PutCardIntoDeck(copy, UnityEngine.Random.Range(0, this.thisCard().controllingPlayer.cardsInDeck.Count));
            }
            this.thisCard().controllingPlayer.GetHero().RestoreLifeFrom(this.thisCard(), lifeToHeal);
        }
    }

    public override bool CanTargetCard(Card targetCard)
    {
        return targetCard is Creature && this.thisCard().controllingPlayer.GetOpponent().cardsInPlay.Contains(targetCard) && lifeRemaining >= ((Creature)targetCard).GetCurrentLife();
    }

    public override Character AIFindTarget()
    {
        // Checked from highest life down, so the AI picks the toughest creature the damage can
        // kill that also passes CanTargetCard.
        foreach (var creature in this.thisCard().controllingPlayer.GetOpponent().cardsInPlay.OrderByDescending(x => ((Character)x).GetCurrentLife()))
        {
            if (((Creature)creature).GetCurrentLife() <= this.damageAmount && this.CanTargetCard(creature))
            {
                return (Character)creature;
            }
        }
        return null;
    }
}
