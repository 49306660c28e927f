/// <summary>
/// Event on the game bus that holds one card, set by its constructor.
/// </summary>
public class CardRemovedFromHandEvent : GameEventBus.Events.EventBase
{
    public Card card;

    public CardRemovedFromHandEvent(Card card)
    {
        this.card = card;
    }
}
