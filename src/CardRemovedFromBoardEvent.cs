/// <summary>
/// Event on the game bus that holds one card, set by its constructor.
/// </summary>
public class CardRemovedFromBoardEvent : GameEventBus.Events.EventBase
{
    public Card card;

    public CardRemovedFromBoardEvent(Card card)
    {
        this.card = card;
    }
}
