/// <summary>
/// Event that holds a card and the passed player, stored in playerWhoDrew.
/// </summary>
public class CardRemovedFromDeckEvent : GameEventBus.Events.EventBase
{
    public Player playerWhoDrew;
    public Card card;

    public CardRemovedFromDeckEvent(Player player, Card card)
    {
        this.playerWhoDrew = player;
        this.card = card;
    }
}
