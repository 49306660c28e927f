/*
 * Copies up to seven of the opponent's cards in play as non-collectible creatures summoned for the
 * controller, then empties the controller's resources for the turn. It offers a target, the
 * controller's hero, only when the controller has no cards in play and the opponent has at least
 * one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillDuplication : Ability
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        int copiesLeft = 7;
        foreach (Card card in this.thisCard().controllingPlayer.GetOpponent().cardsInPlay)
        {
            // Cards past the seventh are passed over, so nine opposing cards produce seven copies.
            if (copiesLeft > 0)
            {
                Card copy = this.thisCard().controllingPlayer.CreateCardFromTemplate(card.originalTemplate);
                copy.collectible = false;
                this.thisCard().controllingPlayer.SummonCreature((Creature)copy, false);
                copiesLeft--;
            }
        }
        this.thisCard().controllingPlayer.SetResourcesThisTurn(0);
    }

    public override List<Card> CalculateTargets(Character target = null)
    {
        List<Card> targets = new List<Card>();
        if (this.thisCard().controllingPlayer.cardsInPlay.Count == 0 && this.thisCard().controllingPlayer.GetOpponent().cardsInPlay.Count > 0)
        {
            targets.Add(this.thisCard().controllingPlayer.GetHero());
        }
        return targets;
    }
}
