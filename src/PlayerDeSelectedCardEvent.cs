/// <summary>
/// Event on the game bus that holds one card, set by its constructor.
/// </summary>
public class PlayerDeSelectedCardEvent : GameEventBus.Events.EventBase
{
    public Card card;

    public PlayerDeSelectedCardEvent(Card card)
    {
        this.card = card;
    }
}
