using GameEventBus.Events;

//This event sends when the game should start
public class GameStartedEvent : EventBase
{
    /// <summary>
    /// Carries no data; its arrival alone signals the start.
    /// </summary>
    public GameStartedEvent()
    {
    }
}
