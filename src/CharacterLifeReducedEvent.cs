using GameEventBus.Events;

//This event sends when a character's life is reduced
//The amount, source, target, and cardeffect
public class CharacterLifeReducedEvent : EventBase
{
    public Card attackerCard; //The source of the life reduction
    public Card defenderCard; //The card losing life
    public int amount; // The amount of life lost
    public CardEffect cardEffect; // The card effect that caused the reduction

    /// <summary>
    /// Unlike CharacterDamagedEvent, this carries no damage type or counterattack flag.
    /// </summary>
    public CharacterLifeReducedEvent(Card attackerCard, Card defenderCard, int amount, CardEffect cardEffect = null)
    {
        this.attackerCard = attackerCard;
        this.defenderCard = defenderCard;
        this.amount = amount;
        this.cardEffect = cardEffect;
    }
}
