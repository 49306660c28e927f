/*
 * Keeps cardEffect on the controller's hero only while this weapon is equipped. Equipping it
 * triggers the ability, which applies the effect. Any later run while the weapon is not current
 * strips every hero effect that came from this card. The event subscriptions are added at start
 * and removed on destroy as a matched pair.
 */
using System.Collections.Generic;
using UnityEngine;

public class ApplyCardEffectToHeroWhenEquipped : ApplyCardEffect
{

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // This check runs on every trigger, so the same ability either applies or removes the
        // effect depending on whether the weapon is still current.
        if (thisCard().controllingPlayer.currentWeapon == thisCard())
        {
            if (targetCard is Character)
            {
                (targetCard as Character).ApplyCardEffect(cardEffect, this);
            }
        }
        else
        {
            // Loops over a copy so that removing effects cannot change currentEffects while it is
            // being walked; effects from other cards stay.
            foreach (CardEffect effect in thisCard().controllingPlayer.GetHero().currentEffects.ToArray())
            {
                if (effect.originatingCard == thisCard())
                {
                    (targetCard as Character).RemoveCardEffect(effect);
                }
            }
        }
    }
    public override List<Card> CalculateTargets(Character target)
    {
        List<Card> targets = new List<Card>();
        targets.Add(thisCard().controllingPlayer.GetHero());
        return targets;
    }
    protected override void OtherStartItems()
    {
        base.OtherStartItems();
        GC().Bus.Subscribe<WeaponEquippedEvent>(OnEquip);
        // Discards are also routed to the inherited OnCardDiscarded handler.
        GC().Bus.Subscribe<CardDiscardedEvent>(OnCardDiscarded);

    }
    protected override void OtherOnDestroyItems()
    {
        base.OtherOnDestroyItems();
        GC().Bus.Unsubscribe<WeaponEquippedEvent>(OnEquip);
        GC().Bus.Unsubscribe<CardDiscardedEvent>(OnCardDiscarded);
    }
    private void OnEquip(WeaponEquippedEvent gameEvent)
    {
        if (gameEvent.card == thisCard())
        {
            GC().StackTrigger(this);
        }
    }
}
