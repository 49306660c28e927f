using GameEventBus.Events;

//This event sends when all triggers before the action has been met
public class AllTriggersResolvedEvent : EventBase
{
    /// <summary>
    /// Carries no data; listeners react to its arrival alone.
    /// </summary>
    public AllTriggersResolvedEvent() {
    }
}
