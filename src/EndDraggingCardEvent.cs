/// <summary>
/// Event on the game bus that holds one card, set by its constructor.
/// </summary>
public class EndDraggingCardEvent : GameEventBus.Events.EventBase
{
    public Card card;

    public EndDraggingCardEvent(Card card)
    {
        this.card = card;
    }
}
