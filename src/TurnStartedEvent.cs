using GameEventBus.Plugins.Interfaces ;
using GameEventBus.Events ;

/// <summary>
/// Pairs the player now taking the turn with the round number, both stored exactly as passed.
/// </summary>
public class TurnStartedEvent : EventBase
{
	public Player currentPlayer;
	public int round;

	/// <summary>
	/// This event is dispatched after a turn has switched hands.
	/// </summary>
	/// <param name="currentPlayer">The current player that is taking his turn</param>
	/// <param name="round">The current round number</param>
	public TurnStartedEvent(Player currentPlayer, int round)
	{
		this.currentPlayer = currentPlayer;
		this.round = round;
	}
}
