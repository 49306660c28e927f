/// <summary>
/// Event on the game bus that holds one card, set by its constructor.
/// </summary>
public class CardRemovedFromDelayZoneEvent : GameEventBus.Events.EventBase
{
    public Card card;

    public CardRemovedFromDelayZoneEvent(Card card)
    {
        this.card = card;
    }
}
