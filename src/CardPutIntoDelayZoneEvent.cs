/// <summary>
/// Event on the game bus that holds one card, set by its constructor.
/// </summary>
public class CardPutIntoDelayZoneEvent : GameEventBus.Events.EventBase
{
    public Card card;

    public CardPutIntoDelayZoneEvent(Card card)
    {
        this.card = card;
    }
}
