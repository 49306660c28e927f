using GameEventBus.Plugins.Interfaces ;
using GameEventBus.Events ;

/// <summary>
/// Reach the battle and change the scene to battle.
/// </summary>
public class PlayerReachedEncounterEvent : EventBase
{
	/// <summary>
	/// Public, so listeners can read which battle the player reached.
	/// </summary>
	public BattleDefinition battle;
	/// <summary>
	/// It activates by clicking on the encounter.
	/// </summary>
	/// <param name="battle">Sending battle</param>
	public PlayerReachedEncounterEvent(BattleDefinition battle)
	{
		this.battle = battle;
	}

}
