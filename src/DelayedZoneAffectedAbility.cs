/*
 * When its own card is summoned as a creature or equipped as a weapon, records whether that cast
 * came from the delayed zone and stacks itself as a trigger. When the trigger fires, it resolves
 * with no target and that recorded flag.
 */
using System;
using UnityEngine;

public class DelayedZoneAffectedAbility : Ability
{
    private bool castFromDelayedZone = false;
    public override void OnTriggerToFire(TriggeredAbilityToFireEvent gameEvent)
    {
        if (gameEvent.triggeredAbility == this)
        {
            ResolveAbility(null, castFromDelayedZone);
        }
    }

    public override void OnCreatureSummoned(CreatureSummonedEvent gameEvent)
    {
        if (thisCard() == gameEvent.creature)
        {
            castFromDelayedZone = gameEvent.castFromDelayedZone;
            GC().StackTrigger(this);
        }
    }

    public override void OnWeaponEquipped(WeaponEquippedEvent gameEvent)
    {
        if (thisCard() == gameEvent.card)
        {
            castFromDelayedZone = gameEvent.castFromDelayedZone;
            GC().StackTrigger(this);
        }
    }
}
