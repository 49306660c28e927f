/// <summary>
/// Event on the game bus that holds one card, set by its constructor.
/// </summary>
public class EndSourceCardEvent : GameEventBus.Events.EventBase
{
    public Card card;

    public EndSourceCardEvent(Card card)
    {
        this.card = card;
    }
}
