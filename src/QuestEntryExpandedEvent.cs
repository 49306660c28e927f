using GameEventBus.Plugins.Interfaces ;
using GameEventBus.Events ;

/// <summary>
/// Carries the quest whose entry was expanded in the interface.
/// </summary>
public class QuestEntryExpandedEvent : EventBase
{
	public QuestDefinition quest;

	/// <summary>
	/// Expand the Quest UI
	/// </summary>
	/// <param name="quest">The quest you want to expand that</param>
	public QuestEntryExpandedEvent(QuestDefinition quest)
	{
		this.quest = quest;
	}

}
