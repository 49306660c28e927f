using GameEventBus.Events;

//This event sends when a Creature is summoned to the board
//Included are the player and the creature
public class CreatureSummonedEvent : EventBase
{
    public Player playerWhoSummoned;
    public Creature creature;
    public bool castFromDelayedZone;

    /// <summary>
    /// castFromDelayedZone defaults to false, so plain summons need not pass it.
    /// </summary>
    public CreatureSummonedEvent(Player playerWhoSummoned, Creature creature, bool castFromDelayedZone = false)
    {
        this.playerWhoSummoned = playerWhoSummoned;
        this.creature = creature;
        this.castFromDelayedZone = castFromDelayedZone;
    }
}
