using GameEventBus.Events;

//This event sends when a character is damaged, be it from an attack, a spell, or an ability
//The damage amount, source, target, source card, cardEffect, and damage type where to damage is dealt
public class CharacterDamagedEvent : EventBase
{
    public Card attackerCard; //This is to count a source of damage
    public Card defenderCard; //The card receiving the damage
    /// <summary>
    /// May be zero; SwornProtector1 reacts only when this is above zero.
    /// </summary>
    public int amount; // The amount of damage being dealt
    public CardEffect cardEffect; // The card effect that caused the damage
    public DamageType damageType; //The damage type being dealt. 


    public bool isCounterAttack; //Distinguishes between a player initiated attack and a counter attack from a creature as a defense

    //Constructor
    public CharacterDamagedEvent(Card attackerCard, Card defenderCard, int amount,DamageType damageType, CardEffect cardEffect = null, bool isCounterAttack = false)
    {
        this.attackerCard = attackerCard;
        this.defenderCard = defenderCard;
        this.amount = amount;
        this.cardEffect = cardEffect;
        this.damageType = damageType;
        this.isCounterAttack = isCounterAttack;
    }
}
