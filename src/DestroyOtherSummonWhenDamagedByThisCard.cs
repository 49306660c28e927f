/*
 * When this card deals positive damage to a Creature, it records that creature and stacks a
 * trigger that later has its controller destroy it.
 */
using UnityEngine;

public class DestroyOtherSummonWhenDamagedByThisCard : Ability
{
    /// <summary>
    /// Set before StackTrigger and read when the trigger resolves.
    /// </summary>
    private Creature defendingCreature;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // The creature may leave play before the trigger resolves.
        if (defendingCreature.IsInPlay())
        {
            defendingCreature.controllingPlayer.DestroyCard(defendingCreature);
        }
    }

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if (thisCard() == gameEvent.attackerCard && gameEvent.defenderCard is Creature && gameEvent.amount > 0)
        {
            defendingCreature = (Creature)gameEvent.defenderCard;
            GC().StackTrigger(this);
        }
    }
}
