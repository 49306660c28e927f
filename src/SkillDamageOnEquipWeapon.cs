/*
 * Each weapon equipped, by either player, stacks a trigger that damages the hero of the player who
 * controls that weapon. The handler stores that hero for CalculateTargets, and resolution checks
 * that the target is a hero still in play before dealing damageAmount of damageType.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillDamageOnEquipWeapon : Damage
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Hero && ((Character)targetCard).IsInPlay())
        {
            ((Character)targetCard).TakeDamageFrom(this.thisCard(), this.damageAmount, this.damageType, null, false, false);
        }
    }

    public override List<Card> CalculateTargets(Character target = null)
    {
        List<Card> targets = new List<Card>();
        targets.Add(this.targetHero);
        return targets;
    }

    public override void OnWeaponEquipped(WeaponEquippedEvent gameEvent)
    {
        this.targetHero = gameEvent.card.controllingPlayer.GetHero();
        base.GC().StackTrigger(this);
    }

    private Hero targetHero;
}
