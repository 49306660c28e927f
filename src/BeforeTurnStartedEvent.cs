using GameEventBus.Events;

//This event sends at the start of a turn sequence for each player
public class BeforeTurnStartedEvent : EventBase
{
    public Player currentPlayer;
    /// <summary>
    /// Sent for each player, so both turns of a round carry the same number.
    /// </summary>
    public int round;

    public BeforeTurnStartedEvent(Player currentPlayer, int round)
    {
        this.currentPlayer = currentPlayer;
        this.round = round;
    }
}
