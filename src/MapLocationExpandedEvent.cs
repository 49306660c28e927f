/*
 * Event that carries the expanded map location in a public field set at construction.
 */
using GameEventBus.Events;

public class MapLocationExpandedEvent : EventBase
{
	public MapLocation maploc;

	public MapLocationExpandedEvent(MapLocation maploc)
	{
		this.maploc = maploc;
	}
}
