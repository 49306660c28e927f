/*
 * Lets a card react to one kind of game event and then apply an effect to chosen targets.
 * OnCreationScript subscribes at most one handler to GC().Bus, chosen by triggerType, and
 * OnDestroy removes the same handler, so the two if-chains must stay in step. Each handler checks
 * that the event concerns this card or its controller before passing the ability to
 * GC().StackTrigger. When the ability resolves, ResolveAbility gets targets from CalculateTargets
 * and hands every target one shared AbilityAffectedCardEvent. AIFindTarget picks a target for the
 * computer player from the two hint flags, and subclasses extend behaviour through the virtual
 * hooks.
 */
using System.Collections.Generic;
using UnityEngine;

public class Ability : BaseGameSystem
{
    /// <summary>
    /// Picks the one bus event this ability listens to. A value with no matching branch in
    /// OnCreationScript subscribes nothing, and only OtherStartItems runs.
    /// </summary>
    public TriggerType triggerType;
    public bool requiresTarget;
    /// <summary>
    /// Read only by AIFindTarget: true aims at the opponent's side, false at the controller's own
    /// side.
    /// </summary>
    public bool aiHintOffensive;
    /// <summary>
    /// When true, AIFindTarget tries the hero before scanning cards in play; when false, it scans
    /// cards first and tries the hero last.
    /// </summary>
    public bool aiHintPrioritiseHero;
    /// <summary>
    /// Only the first entry is used by the base GetDescription.
    /// </summary>
    public List<string> descriptions;
    public bool isDelayedAbility;

    public Ability()
    {
    }

    /// <summary>
    /// Looks for a Card on this object first and falls back to a parent. Every handler and
    /// AIFindTarget dereference the result without a null check, so the ability must sit on or
    /// under a Card.
    /// </summary>
    public Card thisCard()
    {
        Card card = GetComponent<Card>();
        if (card != null)
        {
            return card;
        }
        return GetComponentInParent<Card>();
    }

    /// <summary>
    /// triggerType holds a single value, so at most one Subscribe runs even though the ifs are
    /// independent. OtherStartItems runs last on every call.
    /// </summary>
    public void OnCreationScript()
    {
        if (triggerType == TriggerType.GameStartedEvent)
        {
            GC().Bus.Subscribe<GameStartedEvent>(OnGameStarted);
        }
        if (triggerType == TriggerType.TurnStartedEvent)
        {
            GC().Bus.Subscribe<TurnStartedEvent>(OnTurnStarted);
        }
        if (triggerType == TriggerType.CreatureSummonedEvent)
        {
            GC().Bus.Subscribe<CreatureSummonedEvent>(OnCreatureSummoned);
        }
        if (triggerType == TriggerType.TurnEndedEvent)
        {
            GC().Bus.Subscribe<TurnEndedEvent>(OnTurnEnded);
        }
        if (triggerType == TriggerType.CharacterDamagedEvent)
        {
            GC().Bus.Subscribe<CharacterDamagedEvent>(OnCharacterDamaged);
        }
        if (triggerType == TriggerType.CharacterHealedEvent)
        {
            GC().Bus.Subscribe<CharacterHealedEvent>(OnCharacterHealed);
        }
        if (triggerType == TriggerType.CardDestroyedEvent)
        {
            GC().Bus.Subscribe<CardDestroyedEvent>(OnCardDestroyed);
        }
        if (triggerType == TriggerType.CardDiscardedEvent)
        {
            GC().Bus.Subscribe<CardDiscardedEvent>(OnCardDiscarded);
        }
        if (triggerType == TriggerType.WeaponEquippedEvent)
        {
            GC().Bus.Subscribe<WeaponEquippedEvent>(OnWeaponEquipped);
        }
        // The enum names here do not always match the event type names (SigilInscribed and
        // BeforeCharacterAttacks). Any new trigger must be added with the same mapping in
        // OnDestroy.
        if (triggerType == TriggerType.SigilInscribed)
        {
            GC().Bus.Subscribe<SigilInscribedEvent>(OnSigilInscribed);
        }
        if (triggerType == TriggerType.BeforeCharacterAttacks)
        {
            GC().Bus.Subscribe<CharacterAttacksEvent>(OnCharacterAttacks);
        }
        OtherStartItems();
    }
    protected virtual void OtherStartItems()
    {
        //to be overridden
        //note anything which could be flipped later should also be subscribed when flipped so that it is added/removed in the right order
    }

    /// <summary>
    /// If GC() is null, this returns before OtherOnDestroyItems, so subclass cleanup is skipped
    /// too.
    /// </summary>
    private void OnDestroy()
    {
        //Bus not destroyed if game ending by quitting to menu
        if (GC() == null)
        {
            return;
        }

        // Unsubscribe to any registered events.
        if (triggerType == TriggerType.GameStartedEvent)
        {
            GC().Bus.Unsubscribe<GameStartedEvent>(OnGameStarted);
        }
        if (triggerType == TriggerType.TurnStartedEvent)
        {
            GC().Bus.Unsubscribe<TurnStartedEvent>(OnTurnStarted);
        }
        if (triggerType == TriggerType.CreatureSummonedEvent)
        {
            GC().Bus.Unsubscribe<CreatureSummonedEvent>(OnCreatureSummoned);
        }
        if (triggerType == TriggerType.TurnEndedEvent)
        {
            GC().Bus.Unsubscribe<TurnEndedEvent>(OnTurnEnded);
        }
        if (triggerType == TriggerType.CharacterDamagedEvent)
        {
            GC().Bus.Unsubscribe<CharacterDamagedEvent>(OnCharacterDamaged);
        }
        if (triggerType == TriggerType.CharacterHealedEvent)
        {
            GC().Bus.Unsubscribe<CharacterHealedEvent>(OnCharacterHealed);
        }
        if (triggerType == TriggerType.CardDestroyedEvent)
        {
            GC().Bus.Unsubscribe<CardDestroyedEvent>(OnCardDestroyed);
        }
        if (triggerType == TriggerType.CardDiscardedEvent)
        {
            GC().Bus.Unsubscribe<CardDiscardedEvent>(OnCardDiscarded);
        }
        if (triggerType == TriggerType.WeaponEquippedEvent)
        {
            GC().Bus.Unsubscribe<WeaponEquippedEvent>(OnWeaponEquipped);
        }
        if (triggerType == TriggerType.SigilInscribed)
        {
            GC().Bus.Unsubscribe<SigilInscribedEvent>(OnSigilInscribed);
        }
        if(triggerType == TriggerType.BeforeCharacterAttacks)
        {
            GC().Bus.Unsubscribe<CharacterAttacksEvent>(OnCharacterAttacks);
        }
        // Subclass cleanup runs after the base handler has been unsubscribed.
        OtherOnDestroyItems();
    }

    protected virtual void OtherOnDestroyItems()
    {
        //to be overridden
        //current code does not stop subscriptions above if this is on cards that may move zones or flip sides
    }

    /// <summary>
    /// Builds a single event object that carries castFromDelayedZone and passes it to every target
    /// card in list order. For example, a call with no target resolves against the controller's
    /// hero only, so OnAffectedByAbility runs once.
    /// </summary>
    public void ResolveAbility(Character target = null, bool castFromDelayedZone = false)
    {
        List<Card> targetCards = CalculateTargets(target);
        AbilityAffectedCardEvent aace = new AbilityAffectedCardEvent(this, targetCards, castFromDelayedZone);
        foreach (Card card in targetCards)
        {
            card.OnAffectedByAbility(aace);
        }
    }
    /// <summary>
    /// The base version always returns exactly one card: the given character, or the controller's
    /// hero when target is null. Overrides may return several cards or none.
    /// </summary>
    public virtual List<Card> CalculateTargets(Character target = null)
    {
        List<Card> targetlist = new List<Card>();
        if (target != null)
        {
            targetlist.Add(target);
        }
        else
        {
            targetlist.Add(thisCard().controllingPlayer.GetHero());
        }
        return targetlist;
    }
    /// <summary>
    /// The base version only logs, so subclasses supply the real effect.
    /// </summary>
    public virtual void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        Debug.Log("Default ability function");
    }
    /// <summary>
    /// Returns the first candidate that CanTargetCard accepts, or null. For example, with
    /// prioritise-hero on and offensive on, it returns the opponent's hero if allowed, and
    /// otherwise the first allowed card in the opponent's cardsInPlay. The casts to Character
    /// assume CanTargetCard accepts only Characters.
    /// </summary>
    public virtual Character AIFindTarget()
    {
        if(aiHintPrioritiseHero == true)
        {
            if (aiHintOffensive == false)
            {
                if (CanTargetCard(thisCard().controllingPlayer.GetHero()) == true)
                {
                    return thisCard().controllingPlayer.GetHero();
                }
                else
                {
                    // This scan runs only when the hero itself was rejected.
                    foreach (Card card in thisCard().controllingPlayer.cardsInPlay)
                    {
                        if (CanTargetCard(card) == true)
                        {
                            return (Character)card;
                        }
                    }
                }
            }
            else
            {
                if (CanTargetCard(thisCard().controllingPlayer.GetOpponent().GetHero()) == true)
                {
                    return thisCard().controllingPlayer.GetOpponent().GetHero();
                }
                else
                {
                    foreach (Card card in thisCard().controllingPlayer.GetOpponent().cardsInPlay)
                    {
                        if (CanTargetCard(card) == true)
                        {
                            return (Character)card;
                        }
                    }
                }
            }
        }
        else
        {
            if (aiHintOffensive == false)
            {
                // Without hero priority, cards in play come first and the hero is the fallback.
                foreach (Card card in thisCard().controllingPlayer.cardsInPlay)
                {
                    if (CanTargetCard(card) == true)
                    {
                        return (Character)card;
                    }
                }
                if (CanTargetCard(thisCard().controllingPlayer.GetHero()) == true)
                {
                    return thisCard().controllingPlayer.GetHero();
                }
            }
            else
            {
                foreach (Card card in thisCard().controllingPlayer.GetOpponent().cardsInPlay)
                {
                    if (CanTargetCard(card) == true)
                    {
                        return (Character)card;
                    }
                }
                if (CanTargetCard(thisCard().controllingPlayer.GetOpponent().GetHero()) == true)
                {
                    return thisCard().controllingPlayer.GetOpponent().GetHero();
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns an empty string when the list is empty. The list itself must not be null.
    /// </summary>
    public virtual string GetDescription()
    {
        if (descriptions.Count > 0)
        {
            return descriptions[0];
        }
        return "";
    }

    // a trigger has been popped from the trigger queue and initiated
    public virtual void OnTriggerToFire(TriggeredAbilityToFireEvent gameEvent)
    {
        // Every subscribed ability may receive this event, so it acts only when it is the ability
        // named in the event, resolving with the default target.
        if (gameEvent.triggeredAbility == this)
        {
            ResolveAbility();
        }
    }

    public virtual void OnTurnStarted(TurnStartedEvent gameEvent)
    {
        // Only the controlling player's turn start counts; the opponent's turn is ignored.
        if (thisCard().controllingPlayer == gameEvent.currentPlayer)
        {
            GC().StackTrigger(this);
        }
    }
    public virtual void OnTurnEnded(TurnEndedEvent gameEvent)
    {
        // This event names its player in player, while TurnStartedEvent uses currentPlayer.
        if (thisCard().controllingPlayer == gameEvent.player)
        {
            GC().StackTrigger(this);
        }
    }
    public virtual void OnCreatureSummoned(CreatureSummonedEvent gameEvent)
    {
        if (thisCard() == gameEvent.creature)
        {
            GC().StackTrigger(this);
        }
    }
    public virtual void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        // Fires when this card is the one taking damage, not the one dealing it.
        if (thisCard() == gameEvent.defenderCard)
        {
            GC().StackTrigger(this);
        }
    }
    public virtual void OnCharacterHealed(CharacterHealedEvent gameEvent)
    {
        if(thisCard() == gameEvent.targetCard)
        {
            GC().StackTrigger(this);
        }
    }
    public virtual void OnCardDestroyed(CardDestroyedEvent gameEvent)
    {
        if (thisCard() == gameEvent.card)
        {
            GC().StackTrigger(this);
        }
    }
    public virtual void OnCardDiscarded(CardDiscardedEvent gameEvent)
    {
        if (thisCard() == gameEvent.card)
        {
            GC().StackTrigger(this);
        }
    }
    public virtual void OnGameStarted(GameStartedEvent gameEvent)
    {
        // No filter is applied, so every ability with this trigger stacks once per
        // GameStartedEvent.
        GC().StackTrigger(this);
    }
    public virtual void OnWeaponEquipped(WeaponEquippedEvent gameEvent)
    {
        if (thisCard() == gameEvent.card)
        {
            GC().StackTrigger(this);
        }
    }
    public virtual void OnSigilInscribed(SigilInscribedEvent gameEvent)
    {
        if(gameEvent.card == thisCard())
        {
            GC().StackTrigger(this);
        }
    }
    public virtual void OnCharacterAttacks(CharacterAttacksEvent gameEvent)
    {
        // Fires when this card is the attacker, the event's sourceCard.
        if(gameEvent.sourceCard == thisCard())
        {
            GC().StackTrigger(this);
        }
    }
    /// <summary>
    /// The base version accepts any Character, including either hero. Overrides that narrow this
    /// also change what AIFindTarget can return.
    /// </summary>
    public virtual bool CanTargetCard(Card targetCard)
    {
        if(targetCard is Character)
        {
            return true;
        }
        return false;
    }
}
