/*
 * At the end of its controller's turn, while this sigil is in play, it stacks the inherited heal.
 * The targets are every card the controller has in play plus the controller's hero.
 */
using System;
using System.Collections.Generic;

public class SigilHealHeroAndSummons : Heal
{
    public override List<Card> CalculateTargets(Character target)
    {
        List<Card> targets = new List<Card>();
        targets.AddRange(thisCard().controllingPlayer.cardsInPlay);
        targets.Add(thisCard().controllingPlayer.GetHero());
        return targets;
    }

    public override Character AIFindTarget()
    {
        foreach (Creature creature in thisCard().controllingPlayer.cardsInPlay)
        {
            // The AI picks this only when some creature is below its max life, and then returns
            // the hero as the target. An injured hero with no injured creatures gives null.
            if (creature.maxLife > creature.GetCurrentLife())
            {
                return thisCard().controllingPlayer.GetHero();
            }
        }
        return null;
    }

    public override void OnTurnEnded(TurnEndedEvent gameEvent)
    {
        if (thisCard().controllingPlayer == gameEvent.player & ((Sigil)thisCard()).IsInPlay())
        {
            GC().StackTrigger(this);
        }
    }
}
