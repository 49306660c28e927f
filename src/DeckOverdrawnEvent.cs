using GameEventBus.Events;

//This event sends when a player tries to draw from an empty deck
public class DeckOverdrawnEvent : EventBase
{
    public Player playerWhoDrew;

    public DeckOverdrawnEvent(Player player)
    {
        // Only the drawing player is carried, since no card was drawn.
        playerWhoDrew = player;
    }
}
