using System.Collections.Generic;
using GameEventBus.Events;

//This event sends when an instance of an ability (such as an attack, or battlecry) has been resolved in the current game state, or was attempted by the player
public class AbilityAffectedCardEvent : EventBase
{
    public Ability ability;
    /// <summary>
    /// Holds the list passed in, not a copy, so later changes to that list show here.
    /// </summary>
    public List<Card> cards;
    public bool castFromDelayedZone;

    public AbilityAffectedCardEvent(Ability ability, List<Card> cards, bool castFromDelayedZone)
    {
        this.ability = ability;
        this.cards = cards;
        this.castFromDelayedZone = castFromDelayedZone;
    }
}
