/*
 * Event that carries the equipped skill, held in a field named card.
 */
using GameEventBus.Plugins.Interfaces ;
using GameEventBus.Events ;

public class SkillEquippedEvent : EventBase
{
	public Skill card;

	public SkillEquippedEvent(Skill card)
	{
		this.card = card;
	}
}
