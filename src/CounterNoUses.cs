/// <summary>
/// Weapon that loses one durability only when not countering; reaching zero discards it, casts any
/// delayed weapon card and publishes WeaponExpiredEvent, otherwise CardStatusChangedEvent is
/// published.
/// </summary>
public class CounterNoUses : Weapon
{
	public override void ReduceDuration(bool isCountering)
	{
		if (!isCountering)
		{
			currentDurability -= 1;
			if (currentDurability == 0)
			{
				controllingPlayer.DiscardCard(this);

				if (controllingPlayer.delayedCard != null && controllingPlayer.delayedCard is Weapon)
				{
					controllingPlayer.CastCard(controllingPlayer.delayedCard, null, true);
				}

				GC().Bus.Publish(new WeaponExpiredEvent(this));
			}
			else
			{
				GC().Bus.Publish(new CardStatusChangedEvent(this));
			}
		}
	}
}
