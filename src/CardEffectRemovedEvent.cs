/// <summary>
/// Event that holds a card, an ability and a card effect; the constructor takes the effect before
/// the ability.
/// </summary>
public class CardEffectRemovedEvent : GameEventBus.Events.EventBase
{
    public Ability ability;
    public CardEffect cardEffect;
    public Card card;
    
    public CardEffectRemovedEvent(CardEffect cardEffect, Ability ability, Card card)
    {
        this.ability = ability;
        this.cardEffect = cardEffect;
        this.card = card;
    }
}
