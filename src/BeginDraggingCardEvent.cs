/// <summary>
/// Event on the game bus that holds one card, set by its constructor.
/// </summary>
public class BeginDraggingCardEvent : GameEventBus.Events.EventBase
{
    public Card card;

    public BeginDraggingCardEvent(Card card)
    {
        this.card = card;
    }
}
