using GameEventBus.Plugins.Interfaces ;
using GameEventBus.Events ;

/// <summary>
/// Carries the quest whose entry was collapsed in the interface.
/// </summary>
public class QuestEntryCollapsedEvent : EventBase
{
	public QuestDefinition quest;

	/// <summary>
	/// Collapse out the quest in UI.
	/// </summary>
	/// <param name="quest">This quest expand in UI, to collapse it out.</param>
	public QuestEntryCollapsedEvent(QuestDefinition quest)
	{
		this.quest = quest;
	}

}
