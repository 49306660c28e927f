/// <summary>
/// Event on the game bus that holds one card, set by its constructor.
/// </summary>
public class CardDiscardedEvent : GameEventBus.Events.EventBase
{
    public Card card;

    public CardDiscardedEvent(Card card)
    {
        this.card = card;
    }
}
