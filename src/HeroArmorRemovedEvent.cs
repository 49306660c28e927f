/*
 * Event that records armor removed from a target card, with its source card, amount and an
 * optional card effect.
 */
using GameEventBus.Plugins.Interfaces ;
using GameEventBus.Events ;

public class HeroArmorRemovedEvent : EventBase
{
	public Card sourceCard;
	public Card targetCard;
	public int amount;
	public CardEffect cardEffect;

	/// <summary>
	/// When cardEffect is left out, the field holds null, so readers of it should allow for null.
	/// </summary>
	public HeroArmorRemovedEvent(Card sourceCard, Card targetCard, int amount, CardEffect cardEffect = null)
	{
		this.sourceCard = sourceCard;
		this.targetCard = targetCard;
		this.amount = amount;
		this.cardEffect = cardEffect;
	}
	
}
