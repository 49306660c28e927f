/*
 * Each time its controller casts a spell while this sigil is in play, a trigger is stacked that
 * calls ReduceDuration on the sigil.
 */
using System;

public class SigilAmplification3 : Ability
{
    public bool delayedZoneOnly;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        ((Sigil)thisCard()).ReduceDuration();
    }

    protected override void OtherStartItems()
    {
        base.OtherStartItems();
        GC().Bus.Subscribe<CastableCastEvent>(new Action<CastableCastEvent>(OnCastableCast));
    }

    protected override void OtherOnDestroyItems()
    {
        base.OtherOnDestroyItems();
        GC().Bus.Unsubscribe<CastableCastEvent>(new Action<CastableCastEvent>(OnCastableCast));
    }

    private void OnCastableCast(CastableCastEvent gameEvent)
    {
        if (gameEvent.card.controllingPlayer == thisCard().controllingPlayer
            && gameEvent.card is Spell
            && ((Sigil)thisCard()).IsInPlay())
        {
            // With delayedZoneOnly false, every qualifying cast counts. With it true, only casts
            // the event marks as coming from the delayed zone count.
            if (!delayedZoneOnly || gameEvent.castFromDelayedZone) GC().StackTrigger(this);
        }
    }
}
