/// <summary>
/// Event that holds a card and the passed player, stored in playerWhoDrew.
/// </summary>
public class CardReturnedToHandEvent : GameEventBus.Events.EventBase
{
    public Player playerWhoDrew;
    public Card card;

    public CardReturnedToHandEvent(Player player, Card card)
    {
        this.playerWhoDrew = player;
        this.card = card;
    }
}
