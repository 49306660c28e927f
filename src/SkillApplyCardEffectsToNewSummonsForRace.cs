/*
 * Queues each newly summoned creature that has raceToMatch, or lacks it when notMatchingRace is
 * set, and stacks one trigger per queued creature. Each trigger targets the front of the queue,
 * applies every listed card effect if that card is a Character still in play, and then removes it
 * from the queue.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillApplyCardEffectsToNewSummonsForRace : Ability
{
    public Race raceToMatch;
    public bool notMatchingRace;
    public List<CardEffect> cardEffects;

    /// <summary>
    /// First-in, first-out list of summons waiting for their trigger, with one entry added per
    /// StackTrigger call.
    /// </summary>
    private List<Card> summons = new List<Card>();

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character target && target.IsInPlay())
        {
            foreach(CardEffect cardEffect in cardEffects)
            {
                target.ApplyCardEffect(cardEffect, this);
            }
        }
        // Dequeues it, in play or not, so the next trigger targets the next summon.
        summons.Remove(targetCard);
    }

    public override List<Card> CalculateTargets(Character target = null)
    {
        List<Card> cards = new List<Card>();
        // With an empty queue the trigger gets no target.
        if (summons.Count > 0)
            cards.Add(summons[0]);
        return cards;
    }

    public override void OnCreatureSummoned(CreatureSummonedEvent gameEvent)
    {
        // With notMatchingRace false this keeps creatures that have raceToMatch; with it true,
        // only those that lack it.
        if ((!notMatchingRace && gameEvent.creature.HasRace(raceToMatch)) || (notMatchingRace && !gameEvent.creature.HasRace(raceToMatch)))
        {
            summons.Add(gameEvent.creature);
            GC().StackTrigger(this);
        }
    }
}
