/*
 * Whenever one of the controller's cards goes into the delay zone while they hold a weapon, stacks
 * a trigger that adds one durability to their current weapon. The event comes through a bus
 * subscription that is added at start and removed on destroy.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillDelayDurability : Ability
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // The weapon is checked again at resolution because it may be gone by then, in which case
        // nothing happens.
        if (this.thisCard().controllingPlayer.currentWeapon != null)
        {
            this.thisCard().controllingPlayer.currentWeapon.SetCurrentDurability(this.thisCard().controllingPlayer.currentWeapon.GetCurrentDurability() + 1);
        }
    }

    protected override void OtherStartItems()
    {
        base.OtherStartItems();
        base.GC().Bus.Subscribe<CardPutIntoDelayZoneEvent>(new Action<CardPutIntoDelayZoneEvent>(this.OnPutInDelayedZone));
    }

    protected override void OtherOnDestroyItems()
    {
        base.OtherOnDestroyItems();
        base.GC().Bus.Unsubscribe<CardPutIntoDelayZoneEvent>(new Action<CardPutIntoDelayZoneEvent>(this.OnPutInDelayedZone));
    }

    private void OnPutInDelayedZone(CardPutIntoDelayZoneEvent gameEvent)
    {
        if (gameEvent.card.controllingPlayer == this.thisCard().controllingPlayer && this.thisCard().controllingPlayer.currentWeapon != null)
        {
            base.GC().StackTrigger(this);
        }
    }
}
