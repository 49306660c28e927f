/*
 * At the end of its controller's turn, while this sigil is in play and the controller has a
 * creature in play, it buffs one random friendly creature. It then deals damageAmount to one
 * random enemy creature, if there is one.
 */
using System;

public class SigilSearingSparks1 : Damage
{
    public int attackAmountToAdd;

    public int lifeAmountToAdd;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (thisCard().controllingPlayer.cardsInPlay.Count > 0)
        {
            // Random.Range with int bounds excludes the maximum, so the index runs from 0 to
            // Count-1.
            Creature creature = (Creature)thisCard().controllingPlayer.cardsInPlay[UnityEngine.Random.Range(0, thisCard().controllingPlayer.cardsInPlay.Count)];
            if (lifeAmountToAdd > 0)
            {
                // maxLife rises first and RestoreLifeFrom then adds the same amount. For example,
                // 5 of 5 with 2 added is meant to reach 7 of 7.
                creature.maxLife += lifeAmountToAdd;
                creature.RestoreLifeFrom(thisCard(), lifeAmountToAdd, null);
            }
            if (attackAmountToAdd > 0)
            {
                // Attack is rebuilt from the unmodified value plus the bonus.
                creature.SetCurrentAttack(creature.GetUnmodifiedCurrentAttack() + attackAmountToAdd);
            }
        }

        // The enemy board is checked separately, so the buff still happens when there are no
        // enemies.
        if (thisCard().controllingPlayer.GetOpponent().cardsInPlay.Count > 0)
        {
            Creature toDamage = (Creature)thisCard().controllingPlayer.GetOpponent().cardsInPlay[UnityEngine.Random.Range(0, thisCard().controllingPlayer.GetOpponent().cardsInPlay.Count)];
            toDamage.TakeDamageFrom(thisCard(), damageAmount, damageType, null, false, false);
        }

    }

    public override void OnTurnEnded(TurnEndedEvent gameEvent)
    {
        if (thisCard().controllingPlayer == gameEvent.player && ((Sigil)thisCard()).IsInPlay() && thisCard().controllingPlayer.cardsInPlay.Count > 0)
        {
            GC().StackTrigger(this);
        }
    }
}
