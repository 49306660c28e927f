/*
 * When the opponent summons a creature while this sigil is in play, that creature takes
 * damageAmount and the sigil discards itself. If the creature has left play by resolution, nothing
 * happens and the sigil stays.
 */
using System;

public class SigilMentalAmbush1 : Damage
{
    private Creature enemyTarget;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (enemyTarget.IsInPlay())
        {
            enemyTarget.TakeDamageFrom(thisCard(), damageAmount, damageType, null, false, false);
            thisCard().controllingPlayer.DiscardCard(thisCard());
        }
    }

    public override void OnCreatureSummoned(CreatureSummonedEvent gameEvent)
    {
        if (gameEvent.playerWhoSummoned == thisCard().controllingPlayer.GetOpponent() && ((Sigil)thisCard()).IsInPlay())
        {
            enemyTarget = gameEvent.creature;
            GC().StackTrigger(this);
        }
    }
}
