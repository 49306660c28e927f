/// <summary>
/// Event on the game bus that holds one card, set by its constructor.
/// </summary>
public class CardStatusChangedEvent : GameEventBus.Events.EventBase
{
    public Card card;

    public CardStatusChangedEvent(Card card)
    {
        this.card = card;
    }
}
