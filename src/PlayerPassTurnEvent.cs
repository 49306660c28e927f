/// <summary>
/// Event on the game bus that holds one player, set by its constructor.
/// </summary>
public class PlayerPassTurnEvent : GameEventBus.Events.EventBase
{
    public Player player;

    public PlayerPassTurnEvent(Player player)
    {
        this.player = player;
    }
}
