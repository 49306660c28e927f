/// <summary>
/// Event on the game bus that holds one card, set by its constructor.
/// </summary>
public class CardCastEvent : GameEventBus.Events.EventBase
{
    public Card card;

    public CardCastEvent(Card card)
    {
        this.card = card;
    }
}
