/*
 * Adds turnsToAdd to this sigil's remaining turns whenever a destroyed card belongs to its
 * controller while the sigil is in play. The check accepts any card type, not only creatures.
 */
using System;

public class SigilGainDurationWhenYourSummonDestroyed : Ability
{
    public int turnsToAdd = 1;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        Sigil sigil = (Sigil)thisCard();
        sigil.SetTurnsRemaining(sigil.GetTurnsRemaining() + turnsToAdd);
    }

    public override void OnCardDestroyed(CardDestroyedEvent gameEvent)
    {
        if (gameEvent.card.controllingPlayer == thisCard().controllingPlayer && ((Sigil)thisCard()).IsInPlay())
        {
            GC().StackTrigger(this);
        }
    }
}
