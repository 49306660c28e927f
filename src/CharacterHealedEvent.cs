using GameEventBus.Events;

//This event sends when a character is healed be it from an attack, a spell, or an ability
//The heal amount, source, target, source card, and cardEffect
public class CharacterHealedEvent : EventBase
{
    public Card sourceCard; //The source of the healing
    public Card targetCard; //The card being healed
    public int amount; // The amount of healing
    public CardEffect cardEffect; // The card effect that caused the healing

    /// <summary>
    /// cardEffect is optional and stays null for healing no card effect caused.
    /// </summary>
    public CharacterHealedEvent(Card sourceCard, Card targetCard, int amount, CardEffect cardEffect = null)
    {
        this.sourceCard = sourceCard;
        this.targetCard = targetCard;
        this.amount = amount;
        this.cardEffect = cardEffect;
    }
}
