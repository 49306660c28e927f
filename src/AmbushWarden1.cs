/*
 * Waits until its controller discards a shield weapon during the opponent's turn while this card
 * is the controller's delayedCard, then triggers. The ability clears its delayed flag, casts this
 * card, and equips a weapon created from weaponTemplate.
 */
using UnityEngine;

public class AmbushWarden1 : Ability
{
    public Weapon weaponTemplate;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        isDelayedAbility = false;
        thisCard().controllingPlayer.CastCard(thisCard(), null, true);
        Card weapon = thisCard().controllingPlayer.CreateCardFromTemplate(weaponTemplate);
        thisCard().controllingPlayer.EquipWeapon((Weapon)weapon, false);
    }
    public override void OnCardDiscarded(CardDiscardedEvent gameEvent)
    {
        // All five conditions must hold; in particular, nothing fires unless this card is the
        // controller's current delayedCard.
        if (gameEvent.card is Weapon weapon && gameEvent.card.controllingPlayer == thisCard().controllingPlayer && weapon.weaponType == WeaponType.Shield && GC().GetCurrentPlayer() == thisCard().controllingPlayer.GetOpponent() && thisCard().controllingPlayer.delayedCard == thisCard())
        {
            GC().StackTrigger(this);
        }
    }
}
