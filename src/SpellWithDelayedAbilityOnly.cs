/*
 * Refuses every target card, whatever is offered.
 */
using UnityEngine;

public class SpellWithDelayedAbilityOnly : Ability
{
    public override bool CanTargetCard(Card targetCard)
    {
        return false;
    }
}
