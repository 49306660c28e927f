using GameEventBus.Plugins.Interfaces ;
using GameEventBus.Events ;

/// <summary>
/// Raised for the player who takes the next turn, once that player is set to play.
/// </summary>
public class PlayerTurnReadyEvent : EventBase
{
	public Player player;

	/// <summary>
	/// This event lets you know that the newly selected player is all set and ready to play.
	/// </summary>
	/// <param name="player">This is the player that will take the next turn</param>
	public PlayerTurnReadyEvent(Player player)
	{
		this.player = player;
	}
}
