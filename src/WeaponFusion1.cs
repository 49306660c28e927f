/*
 * Ability that can target only its controller's own hero, and only while a weapon is equipped. It
 * raises that weapon's current attack by attackModifier and then publishes a status change for the
 * hero. AIFindTarget always picks the controller's hero.
 */
using System;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class WeaponFusion1 : Ability
{
    
    public int attackModifier = 4;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Hero && targetCard.controllingPlayer.currentWeapon)
        {
            Weapon weapon = targetCard.controllingPlayer.currentWeapon;
            // With the default modifier, a weapon at 2 attack goes to 6.
            weapon.SetCurrentAttack(weapon.GetCurrentAttack() + attackModifier);
            // Status-change listeners react to this; WeaponWhirlwind1, for example, recomputes its
            // mana cost when another card's status changes.
            GC().Bus.Publish<CardStatusChangedEvent>(new CardStatusChangedEvent(targetCard));
        }
    }
    public override bool CanTargetCard(Card targetCard)
    {
        if (targetCard is Hero && targetCard == thisCard().controllingPlayer.GetHero() && targetCard.controllingPlayer.currentWeapon != null)
        {
            return true;
        }
        return false;
    }
    public override Character AIFindTarget()
    {
        return thisCard().controllingPlayer.GetHero();
    }
}
