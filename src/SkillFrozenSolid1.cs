/*
 * At the start of its controller's turn, stacks this effect's trigger if any card the controller
 * has in play was made from a template in snakeCardTemplates. The target is the opponent's hero.
 */
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkillFrozenSolid1 : ApplyCardEffect {

    public List<Card> snakeCardTemplates = new List<Card>();

    public override List<Card> CalculateTargets(Character target)
    {
        List<Card> cards = new List<Card>();
        cards.Add(thisCard().controllingPlayer.GetOpponent().GetHero());
        return cards;
    }

    public override void OnTurnStarted(TurnStartedEvent gameEvent)
    {
        if (thisCard().controllingPlayer == gameEvent.currentPlayer)
        {
            bool playerHasSnakeCards = false;
            foreach (Creature creature in thisCard().controllingPlayer.cardsInPlay)
            {
                if (snakeCardTemplates.Contains(creature.originalTemplate))
                {
                    playerHasSnakeCards = true;
                    // Stops at the first match, so the trigger is stacked once however many snake
                    // cards are in play.
                    break;
                }
            }

            if(playerHasSnakeCards)
                GC().StackTrigger(this);
        }
    }
}
