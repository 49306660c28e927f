using GameEventBus.Events;

//This event sends when a player draws a card
public class CardDrawnEvent : EventBase
{
    public Player playerWhoDrew;
    public Card card;

    public CardDrawnEvent(Player player, Card card)
    {
        // The constructor's player argument is stored as playerWhoDrew.
        this.playerWhoDrew = player;
        this.card = card;
    }
}
