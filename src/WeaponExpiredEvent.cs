/*
 * Event that carries the expired weapon, held in a field named card.
 */
using GameEventBus.Plugins.Interfaces ;
using GameEventBus.Events ;

public class WeaponExpiredEvent : EventBase
{
	public Weapon card;

	public WeaponExpiredEvent(Weapon card)
	{
		this.card = card;
	}
}
