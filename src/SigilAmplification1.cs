using System;

public class SigilAmplification1 : Damage
{
    private Character newTarget;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // The damaged character may have left play before this trigger resolves.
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
            // The repeat hit goes to the same character with the spell's damage type. Spell hits
            // of zero never trigger it.
            newTarget = (Character)gameEvent.defenderCard;
            damageType = gameEvent.damageType;
            GC().StackTrigger(this);
        }
    }
}
