/*
 * Defines the payload classes posted on the game's event bus, each derived from EventBase.
 * Subscribers such as Ability's handlers read the public fields, which the constructors fill. Many
 * classes carry no data: their type alone is the signal, such as a menu opening or the hands being
 * drawn. The rest carry the cards, players or objects a listener needs to decide whether the event
 * concerns it.
 */
using GameEventBus.Events;
using System.Collections.Generic;
using UnityEngine;

public class HandsDrawnEvent : EventBase
{
    public HandsDrawnEvent()
    {

    }
}

/// <summary>
/// Carries both cards, the amount and the damage type. cardEffect defaults to null, so listeners
/// must allow for damage with no effect attached.
/// </summary>
public class HeroArmorDamagedEvent : EventBase
{
    public Card attackerCard;
    public Card defenderCard;
    public int amount;
    public CardEffect cardEffect;
    public DamageType damageType;
    /// <summary>
    /// The optional cardEffect comes last in the parameter list, after damageType, unlike the field
    /// order.
    /// </summary>
    public HeroArmorDamagedEvent(Card attackerCard, Card defenderCard, int amount, DamageType damageType, CardEffect cardEffect = null)
    {
        this.attackerCard = attackerCard;
        this.defenderCard = defenderCard;
        this.amount = amount;
        this.cardEffect = cardEffect;
        this.damageType = damageType;
    }
}

public class NotificationHiddenEvent : EventBase
{
    public NotificationHiddenEvent()
    {

    }
}

public class NotificationShownEvent : EventBase
{
    public string notificationText;
    public NotificationShownEvent(string notificationText)
    {
        this.notificationText = notificationText;
    }
}

public class PlayerHasNoValidMovesEvent : EventBase
{
    public PlayerHasNoValidMovesEvent()
    {

    }
}

/// <summary>
/// Carries absolute current and maximum values rather than a change amount.
/// </summary>
public class ResourcesChangedEvent : EventBase
{
    public Player player;
    public int resources;
    public int maxResources;
    public ResourcesChangedEvent(Player player, int resources, int maxResources)
    {
        this.player = player;
        this.resources = resources;
        this.maxResources = maxResources;
    }
}

public class RoundCompletedEvent : EventBase
{
    public RoundCompletedEvent()
    {

    }
}

/// <summary>
/// The field card is typed Sigil, and Ability.OnSigilInscribed compares it with its own card. The
/// constructor takes the player before the card.
/// </summary>
public class SigilInscribedEvent : EventBase
{
    public Sigil card;
    public Player player;
    public bool castFromDelayedZone;
    public SigilInscribedEvent(Player player, Sigil card, bool castFromDelayedZone)
    {
        this.player = player;
        this.card = card;
        this.castFromDelayedZone = castFromDelayedZone;
    }
}

/// <summary>
/// Names the ability whose trigger has resolved, so listeners can match it by reference, as Ability
/// does with TriggeredAbilityToFireEvent.
/// </summary>
public class TriggeredAbilityResolvedEvent : EventBase
{
    public Ability triggeredAbility;
    public TriggeredAbilityResolvedEvent(Ability triggeredAbility)
    {
        this.triggeredAbility = triggeredAbility;
    }
}

public class TurnEndedEvent : EventBase
{
    public Player player;
    public int roundCount;
    /// <summary>
    /// The count argument is stored as roundCount.
    /// </summary>
    public TurnEndedEvent(Player player, int count)
    {
        this.player = player;
        this.roundCount = count;
    }
}

/// <summary>
/// The field initializers create empty lists, but the constructor then replaces them with the
/// caller's references. A null argument therefore leaves the field null, and later changes to the
/// caller's list show through the event.
/// </summary>
public class UpdateHighlightingEvent : EventBase
{
    public List<Card> sourceCards = new List<Card>();
    public List<Card> targetCards = new List<Card>();
    /// <summary>
    /// Tells listeners whether the source's effect is positive.
    /// </summary>
    public bool positiveSourceEffect;

    public UpdateHighlightingEvent(List<Card> sourceCards, List<Card> targetCards, bool positiveSourceEffect)
    {
        this.sourceCards = sourceCards;
        this.targetCards = targetCards;
        this.positiveSourceEffect = positiveSourceEffect;
    }
}

public class CampaignMenuOpenedEvent : EventBase
{
    public CampaignMenuOpenedEvent()
    {

    }
}

public class CardChoiceMenuOpenedEvent : EventBase
{
    public CardChoiceMenuOpenedEvent()
    {

    }
}

public class CharacterCreationMenuOpenedEvent : EventBase
{
    public CharacterCreationMenuOpenedEvent()
    {

    }
}

public class CutSceneEndedEvent : EventBase
{
    public GameObject cutsceneObj;
    /// <summary>
    /// Passes the cutscene's GameObject so listeners can tell which cutscene ended.
    /// </summary>
    public CutSceneEndedEvent(GameObject cutsceneObj)
    {
        this.cutsceneObj = cutsceneObj;
    }
}

public class DeckBuilderMenuOpenedEvent : EventBase
{
    public DeckBuilderMenuOpenedEvent()
    {

    }
}

public class HeroMenuOpenedEvent : EventBase
{
    public HeroMenuOpenedEvent()
    {

    }
}

public class MapLocationClickedEvent : EventBase
{
    public MapLocation maploc;
    /// <summary>
    /// Carries the clicked MapLocation itself.
    /// </summary>
    public MapLocationClickedEvent(MapLocation maploc)
    {
        this.maploc = maploc;
    }
}

public class OptionsMenuOpenedEvent : EventBase
{
    public OptionsMenuOpenedEvent()
    {

    }
}

public class PlayerReachedCraftingSpotEvent : EventBase
{
    public PlayerReachedCraftingSpotEvent()
    {

    }
}

public class PlayerReachedJobBoardEvent : EventBase
{
    public PlayerReachedJobBoardEvent()
    {

    }
}

public class PostMatchSummaryMenuOpenedEvent : EventBase
{
    public PostMatchSummaryMenuOpenedEvent()
    {

    }
}

public class QuestMenuOpenedEvent : EventBase
{
    public QuestMenuOpenedEvent()
    {

    }
}
