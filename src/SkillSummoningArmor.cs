/*
 * Gives the controlling player's hero armorToAdd armor each time that player summons a creature.
 * Summons cast from the delayed zone are skipped.
 */
using System;
using UnityEngine;

public class SkillSummoningArmor : Ability
{
    public int armorToAdd;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        this.thisCard().controllingPlayer.GetHero().AddArmor(this.thisCard(), this.armorToAdd);
    }

    public override void OnCreatureSummoned(CreatureSummonedEvent gameEvent)
    {
        if (!gameEvent.castFromDelayedZone && gameEvent.playerWhoSummoned == this.thisCard().controllingPlayer)
        {
            base.GC().StackTrigger(this);
        }
    }
}
