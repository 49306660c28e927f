/*
 * Event that records armor added to a target card, with its source card, amount and an optional
 * card effect.
 */
using GameEventBus.Plugins.Interfaces ;
using GameEventBus.Events ;

public class HeroArmorAddedEvent : EventBase
{
	public Card sourceCard;
	public Card targetCard;
	public int amount;
	public CardEffect cardEffect;

	/// <summary>
	/// When the caller leaves out cardEffect, the field holds null.
	/// </summary>
	public HeroArmorAddedEvent(Card sourceCard, Card targetCard, int amount, CardEffect cardEffect = null)
	{
		this.sourceCard = sourceCard;
		this.targetCard = targetCard;
		this.amount = amount;
		this.cardEffect = cardEffect;
	}
}
