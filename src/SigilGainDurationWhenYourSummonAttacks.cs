/*
 * Each time one of the controller's creatures attacks while this sigil is in play, the sigil's
 * remaining turns grow by turnsToAdd. For example, 2 remaining turns with the default of 1 becomes
 * 3.
 */
using System;

public class SigilGainDurationWhenYourSummonAttacks : Ability
{
    public int turnsToAdd = 1;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        Sigil sigil = (Sigil)thisCard();
        sigil.SetTurnsRemaining(sigil.GetTurnsRemaining() + turnsToAdd);
    }

    public override void OnCharacterAttacks(CharacterAttacksEvent gameEvent)
    {
        if (gameEvent.sourceCard is Creature && gameEvent.sourceCard.controllingPlayer == thisCard().controllingPlayer && ((Sigil)thisCard()).IsInPlay())
        {
            GC().StackTrigger(this);
        }
    }
}
