/*
 * While this sigil is in play, each hit of positive damage that one of its controller's spells
 * deals to a character queues a follow-up hit of damageAmount to that same character. The
 * follow-up uses the spell's damage type. The damage handler fills both lists together and the
 * trigger drains them together, so their entries stay paired by index.
 */
using System;
using System.Collections.Generic;

public class SigilAmplification1 : Damage
{
    /// <summary>
    /// Characters hit and the spells' damage types, oldest first; each stacked trigger takes the
    /// oldest.
    /// </summary>
    private List<Character> newTargets = new List<Character>();
    private List<DamageType> damageTypes = new List<DamageType>();

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        Character newTarget = newTargets[0];
        newTargets.RemoveAt(0);
        // This overwrites the inherited damageType so that the follow-up hit uses the spell's
        // type.
        damageType = damageTypes[0];
        damageTypes.RemoveAt(0);
        // A target that has left play gets no damage, but its queued entry is still used up.
        if (newTarget.IsInPlay())
        {
            newTarget.TakeDamageFrom(thisCard(), damageAmount, damageType, null, false,false);
        }
    }

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if (
            gameEvent.amount > 0 && 
            gameEvent.defenderCard is Character && 
            gameEvent.attackerCard is Spell &&
            gameEvent.attackerCard.controllingPlayer == thisCard().controllingPlayer &&
            ((Sigil)thisCard()).IsInPlay())
        {
            newTargets.Add((Character)gameEvent.defenderCard);
            damageTypes.Add(gameEvent.damageType);
            GC().StackTrigger(this);
        }
    }
}
