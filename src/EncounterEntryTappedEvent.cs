using GameEventBus.Events ;

/// <summary>
/// Send this event to entry to mainmap 
/// </summary>
public class EncounterEntryTappedEvent : EventBase
{
	/// <summary>
	/// Public, so listeners can read which battle's entry was tapped.
	/// </summary>
	public BattleDefinition battle;
	/// <summary>
	/// Entry to MainMap
	/// </summary>
	/// <param name="battle"> Battle Definition</param>
	public EncounterEntryTappedEvent(BattleDefinition battle)
	{
		this.battle = battle;
	}

}
