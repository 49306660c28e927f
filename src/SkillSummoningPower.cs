/*
 * Buffs each creature its controller summons with attack and life. Each summon is queued and one
 * trigger is stacked. Each resolution removes the oldest queued creature and buffs it only if it
 * is still in play.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SkillSummoningPower : Ability
{
    /// <summary>
    /// Friendly creatures summoned, oldest first; each stacked trigger takes the oldest.
    /// </summary>
    private List<Creature> summons = new List<Creature>();
    public int amountToAdd;
    public int amountOfLifeToAdd;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // Assumes a queued creature exists; every stacked trigger adds one first.
        Creature creatureTargeted = this.summons[0];
        this.summons.RemoveAt(0);
        if (creatureTargeted.IsInPlay())
        {
            if (this.amountToAdd > 0)
            {
                creatureTargeted.AddAttack(this.amountToAdd);
            }
            if (this.amountOfLifeToAdd > 0)
            {
                // Max and current life rise by the same amount, so damage already taken stays
                // taken: 2 of 4 with 3 added becomes 5 of 7.
                creatureTargeted.maxLife += this.amountOfLifeToAdd;
                creatureTargeted.SetCurrentLife(creatureTargeted.GetCurrentLife() + this.amountOfLifeToAdd);
            }
        }
    }

    public override void OnCreatureSummoned(CreatureSummonedEvent gameEvent)
    {
        if (gameEvent.playerWhoSummoned == this.thisCard().controllingPlayer)
        {
            this.summons.Add(gameEvent.creature);
            base.GC().StackTrigger(this);
        }
    }
}
