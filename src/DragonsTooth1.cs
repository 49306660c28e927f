/*
 * Destroying a creature controlled by another player while this weapon is equipped stacks a
 * trigger, and resolving that trigger adds durationToGain to the weapon's durability.
 */
using UnityEngine;

public class DragonsTooth1 : Ability //add 2 durability when an enemy creature is destroyed
{
    public int durationToGain = 2;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // Equipment is checked again when the trigger resolves, so a weapon unequipped after
        // stacking gains nothing; with the default of 2, durability 3 becomes 5.
        if(((Weapon)thisCard()).IsEquipped())
        {
            ((Weapon)thisCard()).SetCurrentDurability(((Weapon)thisCard()).GetCurrentDurability() + durationToGain);
        }
    }
    public override void OnCardDestroyed(CardDestroyedEvent gameEvent)
    {
        if (gameEvent.card is Creature && gameEvent.card.controllingPlayer != thisCard().controllingPlayer && ((Weapon)thisCard()).IsEquipped())
            GC().StackTrigger(this);
    }
}
