using GameEventBus.Plugins.Interfaces ;
using GameEventBus.Events ;

/// <summary>
/// Carries the shop definition the player reached, for listeners to read.
/// </summary>
public class PlayerReachedShopEvent : EventBase
{
	public ShopDefinition shop;

	/// <summary>
	/// Send player to shop definition. After this event activate , Player's screen will change to Shop. 
	/// </summary>
	/// <param name="shop">Shop Definition you want to send</param>
	public PlayerReachedShopEvent(ShopDefinition shop)
	{
		this.shop = shop;
	}

}
