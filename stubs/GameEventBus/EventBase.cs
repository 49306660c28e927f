// Stand-in for the GameEventBus library's event base class: the game's events derive from it.
namespace GameEventBus.Events
{
    public class EventBase
    {
    }
}
