using GameEventBus.Events;

//This event sends when a card effect is applied by an ability
public class AbilityAppliedCardEffectEvent : EventBase
{
    public Ability ability;
    public CardEffect cardEffect;
    public Card card;

    /// <summary>
    /// Parameter order differs from field order: effect, then ability, then card.
    /// </summary>
    public AbilityAppliedCardEffectEvent(CardEffect cardEffect, Ability ability, Card card)
    {
        this.ability = ability;
        this.cardEffect = cardEffect;
        this.card = card;
    }
}
