using GameEventBus.Events;

//This event sends when a castable card is cast
public class CastableCastEvent : EventBase
{
    public Castable card; //the attacking creature or card to act upon target
    /// <summary>
    /// True when the cast resolves from the delayed zone.
    /// </summary>
    public bool castFromDelayedZone;

    public CastableCastEvent(Castable card, bool castFromDelayedZone)
    {
        this.card = card;
        this.castFromDelayedZone = castFromDelayedZone;
    }
}
