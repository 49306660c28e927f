/// <summary>
/// Event on the game bus that holds one card, set by its constructor.
/// </summary>
public class PlayerPutCardIntoDelayZoneEvent : GameEventBus.Events.EventBase
{
    public Card card;

    public PlayerPutCardIntoDelayZoneEvent(Card card)
    {
        this.card = card;
    }
}
