/// <summary>
/// Event that holds two cards, a source and a target, both set by the constructor.
/// </summary>
public class CharacterAttacksEvent : GameEventBus.Events.EventBase
{
    public Card sourceCard;
    public Card targetCard;
    public CharacterAttacksEvent(Card sourceCard, Card targetCard)
    {
        this.sourceCard = sourceCard;
        this.targetCard = targetCard;
    }
}
