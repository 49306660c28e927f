using System;
using UnityEngine;

public class SkillSummoningPower : Ability
{
    /// <summary>
    /// Holds the most recently summoned friendly creature. It is read when the trigger resolves.
    /// </summary>
    private Creature creatureTargeted;
    public int amountToAdd;
    public int amountOfLifeToAdd;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // The creature may have left play between the summon and resolution.
        if (this.creatureTargeted.IsInPlay())
        {
            if (this.amountToAdd > 0)
            {
                this.creatureTargeted.AddAttack(this.amountToAdd);
            }
            if (this.amountOfLifeToAdd > 0)
            {
                // Max and current life rise by the same amount, so any damage already taken is
                // kept.
                this.creatureTargeted.maxLife += this.amountOfLifeToAdd;
                this.creatureTargeted.SetCurrentLife(this.creatureTargeted.GetCurrentLife() + this.amountOfLifeToAdd);
            }
        }
    }

    public override void OnCreatureSummoned(CreatureSummonedEvent gameEvent)
    {
        if (gameEvent.playerWhoSummoned == this.thisCard().controllingPlayer)
        {
            this.creatureTargeted = gameEvent.creature;
            base.GC().StackTrigger(this);
        }
    }
}
