/*
 * Event that carries the triggered ability to fire, stored as passed at construction.
 */
using GameEventBus.Events ;

public class TriggeredAbilityToFireEvent : EventBase
{
	public Ability triggeredAbility;

	public TriggeredAbilityToFireEvent(Ability triggeredAbility)
	{
		this.triggeredAbility = triggeredAbility;
	}
}
