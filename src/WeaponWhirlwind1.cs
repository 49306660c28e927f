/*
 * Damage ability that hits every enemy creature for the equipped weapon's attack times its
 * durability and then discards the weapon. Its mana cost follows the weapon: it subscribes to card
 * status changes from its Start hook and unsubscribes in its destroy hook. On each change to
 * another card, it resets its modified cost to its base cost plus the current weapon durability.
 * The cost updates only when such an event is published, for example by WeaponFusion1.
 */
using System;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

//Basic Attack - Deal damage to target character
public class WeaponWhirlwind1 : Damage
{
    

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (thisCard().controllingPlayer.currentWeapon != null)
        {
            // Example: attack 3 and durability 2 deal 6 to each enemy; this value is stored in the
            // damageAmount field.
            damageAmount = thisCard().controllingPlayer.currentWeapon.GetCurrentAttack() * thisCard().controllingPlayer.currentWeapon.GetCurrentDurability();
            damageType = thisCard().controllingPlayer.currentWeapon.damageType;
            foreach (Card card in thisCard().controllingPlayer.GetOpponent().cardsInPlay)
            {
                ((Creature)card).TakeDamageFrom(thisCard(), damageAmount, damageType);
            }
            thisCard().controllingPlayer.DiscardCard(thisCard().controllingPlayer.currentWeapon);
        }
    }

    public override bool CanTargetCard(Card targetCard)
    {
        return (base.CanTargetCard(targetCard) &&
            thisCard().controllingPlayer.currentWeapon != null &&
            thisCard().controllingPlayer.GetOpponent().cardsInPlay.Count > 0);
    }

    protected override void OtherStartItems()
    {
        base.OtherStartItems();
        GC().Bus.Subscribe<CardStatusChangedEvent>(OnCardStatusChanged);
    }

    protected override void OtherOnDestroyItems()
    {
        base.OtherOnDestroyItems();
        GC().Bus.Unsubscribe<CardStatusChangedEvent>(OnCardStatusChanged);
    }

    private void OnCardStatusChanged(CardStatusChangedEvent gameEvent)
    {
        // Events about this card itself are ignored; only events about other cards refresh the
        // cost.
        if(gameEvent.card != thisCard())
        {
            // With no weapon the extra cost is zero, so the cost falls back to manaCost; a base of
            // 2 with a weapon at 3 durability gives 5.
            int currentWeaponDurability = 0;
            if (thisCard().controllingPlayer.currentWeapon != null)
            {
                currentWeaponDurability = thisCard().controllingPlayer.currentWeapon.GetCurrentDurability();
            }
            thisCard().SetModifiedManaCost(thisCard().manaCost + currentWeaponDurability);
        }
    }
}
