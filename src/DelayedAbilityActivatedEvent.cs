/// <summary>
/// Event on the game bus that holds one card, set by its constructor.
/// </summary>
public class DelayedAbilityActivatedEvent : GameEventBus.Events.EventBase
{
    public Card card;

    public DelayedAbilityActivatedEvent(Card card)
    {
        this.card = card;
    }
}
