using GameEventBus.Events;

//This event sends when a card is put back into a deck, the event sends the player and card
public class CardPutIntoDeckEvent : EventBase
{
    public Player player;
    public Card card;

    /// <summary>
    /// Stores the player and the card as given.
    /// </summary>
    public CardPutIntoDeckEvent(Player player, Card card)
    {
        this.player = player;
        this.card = card;
    }
}
