using GameEventBus.Plugins.Interfaces ;
using GameEventBus.Events ;

/// <summary>
/// Sends the message that it's done.
/// </summary>
public class EncounterCompletedEvent : EventBase
{

	/// <summary>
	/// Private with no accessor, so no listener can read this battle from the event.
	/// </summary>
	private BattleDefinition battle;
	/// <summary>
	/// Complete a battle
	/// </summary>
	/// <param name="battle"> Battle Definition to set win</param>
	public EncounterCompletedEvent(BattleDefinition battle)
	{
		this.battle = battle;
	}

}
