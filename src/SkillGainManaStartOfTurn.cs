/*
 * Each turn start queues itself on the trigger stack, and resolving it adds manaToGain to the
 * current player's resources.
 */
using UnityEngine;

public class SkillGainManaStartOfTurn : Ability
{
    public int manaToGain = 3;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // Credits whoever's turn it is, not necessarily this card's controller.
        GC().GetCurrentPlayer().SetResourcesThisTurn(GC().GetCurrentPlayer().GetResourcesThisTurn() + manaToGain);
    }

    public override void OnTurnStarted(TurnStartedEvent gameEvent)
    {
        GC().StackTrigger(this);
    }
}
