/// <summary>
/// Event on the game bus that holds one card, set by its constructor.
/// </summary>
public class BeginSourceCardEvent : GameEventBus.Events.EventBase
{
    public Card card;

    public BeginSourceCardEvent(Card card)
    {
        this.card = card;
    }
}
