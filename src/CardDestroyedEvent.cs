/// <summary>
/// Event on the game bus that holds one card, set by its constructor.
/// </summary>
public class CardDestroyedEvent : GameEventBus.Events.EventBase
{
    public Card card;

    public CardDestroyedEvent(Card card)
    {
        this.card = card;
    }
}
