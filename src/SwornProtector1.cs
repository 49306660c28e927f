/*
 * Ability that gives its controller's hero armorToAdd armor each time a friendly creature takes
 * damage while this card is in play; the damage listener only stacks the trigger, and
 * AbilityFunction adds the armor when it resolves.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class SwornProtector1 : Ability
{
    
    public int armorToAdd;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        thisCard().controllingPlayer.GetHero().AddArmor(thisCard(), armorToAdd);
    }

    //Damaged Event Trigger
    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        // Hits of zero damage are ignored, and the in-play check casts this card to Creature, so
        // this card must be a Creature.
        if (gameEvent.defenderCard is Creature && gameEvent.defenderCard.controllingPlayer == thisCard().controllingPlayer &&
            gameEvent.amount > 0 && ((Creature)thisCard()).IsInPlay())
        {
            GC().StackTrigger(this);
        }
    }
}
