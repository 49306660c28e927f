/// <summary>
/// Event on the game bus that holds one player, set by its constructor.
/// </summary>
public class DeckShuffledEvent : GameEventBus.Events.EventBase
{
    public Player player;

    public DeckShuffledEvent(Player player)
    {
        this.player = player;
    }
}
