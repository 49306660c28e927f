/*
 * At turn end, while this sigil is in play, one random enemy creature is picked. Depending on the
 * flags, cardEffect is applied to it, its life is reduced by lifeToReduce, or both.
 */
using System;
using UnityEngine;

public class SigilTombstone1 : Ability
{
    public CardEffect cardEffect;

    public int lifeToReduce;

    public bool applyEffectToRandomEnemySummon;

    public bool reduceLife;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (thisCard().controllingPlayer.GetOpponent().cardsInPlay.Count > 0)
        {
            Creature creature = (Creature)thisCard().controllingPlayer.GetOpponent().cardsInPlay[UnityEngine.Random.Range(0, thisCard().controllingPlayer.GetOpponent().cardsInPlay.Count)];
            if (applyEffectToRandomEnemySummon)
            {
                creature.ApplyCardEffect(cardEffect, this);
            }
            if (reduceLife)
            {
                creature.ReduceLifeFrom(thisCard(), lifeToReduce, null);
            }
        }
    }

    public override void OnTurnEnded(TurnEndedEvent gameEvent)
    {
        if (((Sigil)thisCard()).IsInPlay())
        {
            // With applyEffectToRandomEnemySummon set, an empty enemy board skips the base
            // handling. Otherwise the base handling runs, and the count check in AbilityFunction
            // makes it do nothing.
            if (!applyEffectToRandomEnemySummon || thisCard().controllingPlayer.GetOpponent().cardsInPlay.Count > 0)
                base.OnTurnEnded(gameEvent);
        }
    }
}
