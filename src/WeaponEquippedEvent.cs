/*
 * Event that carries the equipped weapon and whether it was cast from the delayed zone.
 */
using GameEventBus.Plugins.Interfaces ;
using GameEventBus.Events ;

public class WeaponEquippedEvent : EventBase
{
	public Weapon card;
	public bool castFromDelayedZone;

	public WeaponEquippedEvent(Weapon card, bool castFromDelayedZone)
	{
		this.card = card;
		this.castFromDelayedZone = castFromDelayedZone;
	}
}
