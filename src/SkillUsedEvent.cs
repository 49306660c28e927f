/*
 * Event that carries the used skill, held in a field named card.
 */
using GameEventBus.Plugins.Interfaces ;
using GameEventBus.Events ;

public class SkillUsedEvent : EventBase
{
	public Skill card;

	public SkillUsedEvent(Skill card)
	{
		this.card = card;
	}
}
