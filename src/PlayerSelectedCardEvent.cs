/// <summary>
/// Event on the game bus that holds one card, set by its constructor.
/// </summary>
public class PlayerSelectedCardEvent : GameEventBus.Events.EventBase
{
    public Card card;

    public PlayerSelectedCardEvent(Card card)
    {
        this.card = card;
    }
}
