/*
 * Each time one of the controller's spells deals positive damage to a character while this sigil
 * is in play, the controller's own hero takes damage.
 */
using System;

public class SigilPainfulAmplification2 : Damage
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        thisCard().controllingPlayer.GetHero().TakeDamageFrom(thisCard(), damageAmount, damageType, null, false, false);
    }

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if (gameEvent.amount > 0 && gameEvent.defenderCard is Character && gameEvent.attackerCard is Spell && gameEvent.attackerCard.controllingPlayer == thisCard().controllingPlayer && ((Sigil)thisCard()).IsInPlay())
        {
            // The damage equals the spell's modified mana cost, not the damage it dealt. For
            // example, a spell costing 4 gives 4 damage.
            damageAmount = gameEvent.attackerCard.GetModifiedManaCost();
            GC().StackTrigger(this);
        }
    }
}
