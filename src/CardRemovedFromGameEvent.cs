/// <summary>
/// Event on the game bus that holds one card, set by its constructor.
/// </summary>
public class CardRemovedFromGameEvent : GameEventBus.Events.EventBase
{
    public Card card;

    public CardRemovedFromGameEvent(Card card)
    {
        this.card = card;
    }
}
