/*
 * Represents one card as a component: its localized name and description, its mana cost, its tags
 * and the effects currently attached to it. The cost has two stages. InitialiseStats or
 * SetModifiedManaCost sets a stored base, and GetModifiedManaCost applies the
 * GlobalCostModification effects in play each time it is read. ApplyCardEffect clones effect
 * templates as child objects tracked in currentEffects until RemoveCardEffect destroys them. Both
 * methods, and cost changes, publish CardStatusChangedEvent on the game bus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Card : BaseGameSystem {

    public List<string> cardNames = new List<string>();
    public List<string> cardDescriptions = new List<string>();
    public List<string> cardFlavourText = new List<string>();
    public bool collectible = true;

    public string uniqueID;
    public List<Sprite> sprites = new List<Sprite>();

    public int manaCost;
    /// <summary>
    /// Holds the cost before global modifiers; it stays zero until InitialiseStats or
    /// SetModifiedManaCost runs.
    /// </summary>
    int modifiedManaCost;

    public List<Card> upgradeCards = new List<Card>();

    public List<CardTag> tags = new List<CardTag>();
    public AnimationEffect cardCastingEffectOverride;

    public Player controllingPlayer;
    public Player originalOwnerPlayer;
    public Card originalTemplate;
    public int rogueLikeCardLevel;

    protected bool subsRegistered = false;
    public List<CardEffect> currentEffects = new List<CardEffect>();

    /// <summary>
    /// Forwards creation to every Ability component on the same object after flagging subscriptions
    /// as registered.
    /// </summary>
    public virtual void OnCreationScript() {
        subsRegistered = true;
        foreach (Ability ability in this.GetComponents<Ability>()) {
            ability.OnCreationScript();
        }
    }

    public virtual void OnDestroy() {
    }

    /// <summary>
    /// Runs the ability only when this card is among the event's targets.
    /// </summary>
    public void OnAffectedByAbility(AbilityAffectedCardEvent gameEvent) {
        if (gameEvent.cards.Contains(this)) {
            gameEvent.ability.AbilityFunction(gameEvent, this);
        }
    }

    /// <summary>
    /// The first sprite is the default; an empty list gives null.
    /// </summary>
    public virtual Sprite GetSprite() {
        if (sprites.Count > 0) {
            return sprites[0];
        }
        return null;
    }

    public virtual string GetCardName() {
        if (cardNames.Count > 0) {
            // The localization key is uniqueID plus "CardName", and the first listed name is the
            // fallback.
            return MS().GetLocalizedString(this.uniqueID + "CardName", cardNames[0]);
        }
        return MS().GetLocalizedString(this.uniqueID + "CardName", null);
    }

    public bool hasTag(CardTag tag) {
        return tags.Contains(tag);
    }

    /// <summary>
    /// Appends the hero's class level after each "&lt;Class&gt; level" phrase, so "Mage level" with
    /// a level of 3 becomes "Mage level (3)". In Roguelike mode this happens only in the menu,
    /// using the roguelike deck's hero. In other modes it uses the controlling player's hero during
    /// play, the arena deck's hero while the arena menu is active, and otherwise the hero menu. Any
    /// level of 0 or less leaves the text unchanged.
    /// </summary>
    string ReplaceClassLevel(string stringToModify, HeroClass heroClass) {
        if (GC().gameMode == GameMode.Roguelike) {
            if (GC().GetGameState() == GameState.Menu && MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.GetLevelForClass(heroClass) > 0) {
                return stringToModify.Replace(heroClass.ToString() + " level", heroClass.ToString() + " level (" + MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.GetLevelForClass(heroClass) + ")");
            }
        } else {
            if (GC().GetGameState() != GameState.Menu && controllingPlayer.GetHero().GetLevelForClass(heroClass) > 0) {
                return stringToModify.Replace(heroClass.ToString() + " level", heroClass.ToString() + " level (" + controllingPlayer.GetHero().GetLevelForClass(heroClass) + ")");
            }
            if (GC().GetGameState() == GameState.Menu && MS().arenaMenu.gameObject.activeInHierarchy && MS().arenaMenu.myDeck.hero.GetLevelForClass(heroClass) > 0) {
                return stringToModify.Replace(heroClass.ToString() + " level", heroClass.ToString() + " level (" + MS().arenaMenu.myDeck.hero.GetLevelForClass(heroClass) + ")");
            }
            if (GC().GetGameState() == GameState.Menu && !MS().arenaMenu.gameObject.activeInHierarchy && MS().heroMenu.GetLevelForClass(heroClass) > 0) {
                return stringToModify.Replace(heroClass.ToString() + " level", heroClass.ToString() + " level (" + MS().heroMenu.GetLevelForClass(heroClass) + ")");
            }
        }
        return stringToModify;
    }

    public virtual string GetCardDescription() {
        string description = MS().GetLocalizedString(this.uniqueID + "CardDescription", cardDescriptions.Count > 0 ? cardDescriptions[0] : "");
        if (cardDescriptions.Count > 0) {
            // Converts literal backslash-n sequences into newlines, then annotates all six classes
            // in turn. This is skipped when cardDescriptions is empty, so text found only by key
            // is returned unannotated.
            return ReplaceClassLevel(ReplaceClassLevel(ReplaceClassLevel(ReplaceClassLevel(ReplaceClassLevel(ReplaceClassLevel(description.Replace("\\n", "\n"), HeroClass.Warrior), HeroClass.Mage), HeroClass.Priest), HeroClass.Rogue), HeroClass.Necromancer), HeroClass.Monk);
        }
        return description;
    }

    public virtual void InitialiseStats() {
        // Resets the base cost to the printed manaCost, so it must run before cost reads.
        modifiedManaCost = manaCost;
    }

    public void SetModifiedManaCost(int newCost) {
        modifiedManaCost = newCost;
        // Publishing lets listeners refresh displayed cost.
        GC().Bus.Publish<CardStatusChangedEvent>(new CardStatusChangedEvent(this));
    }

    /// <summary>
    /// Chains every GlobalCostModification from the controlling player and then the opponent, each
    /// receiving the previous result: if the first turns 4 into 3, the second starts from 3. This
    /// requires controllingPlayer to be set.
    /// </summary>
    public int GetModifiedManaCost() {
        int ret = modifiedManaCost;
        List<CardEffect> cardEffects = controllingPlayer.GetEffectsInPlayOfType<GlobalCostModification>();
        cardEffects.AddRange(controllingPlayer.GetOpponent().GetEffectsInPlayOfType<GlobalCostModification>());
        foreach (CardEffect effect in cardEffects) {
            ret = ((GlobalCostModification)effect).ModifiedCostAmount(this, ret);
        }
        return ret;
    }

    /// <summary>
    /// Returns the stored base, which can differ from manaCost after SetModifiedManaCost, but
    /// excludes global effects.
    /// </summary>
    public int GetUnmodifiedManaCost() {
        return modifiedManaCost;
    }

    /// <summary>
    /// Checks run in order: it must be this player's turn, resources must cover the modified cost,
    /// and the card must be in hand or be the delayed card. A delayed card cannot be cast in the
    /// round it was delayed.
    /// </summary>
    public virtual bool CanBeCastThisTurn() {
        if (!controllingPlayer.isCurrentPlayer()) {
            return false;
        }
        if (controllingPlayer.GetResourcesThisTurn() < GetModifiedManaCost()) {
            return false;
        }
        if (!controllingPlayer.cardsInHand.Contains(this) && controllingPlayer.delayedCard != this) {
            return false;
        }
        if (controllingPlayer.delayedCard == this && GC().GetCurrentRound() == controllingPlayer.roundDelayed) {
            return false;
        }
        return true;
    }

    public List<CardEffect> GetNegativeEffects() {
        List<CardEffect> negativeEffects = new List<CardEffect>();
        foreach (CardEffect effect in this.currentEffects) {
            // Effects with aiHintOffensive count as negative; all others are positive below.
            if (effect.aiHintOffensive) {
                negativeEffects.Add(effect);
            }
        }
        return negativeEffects;
    }

    public List<CardEffect> GetPositiveEffects() {
        List<CardEffect> positiveEffects = new List<CardEffect>();
        foreach (CardEffect effect in this.currentEffects) {
            if (!effect.aiHintOffensive) {
                positiveEffects.Add(effect);
            }
        }
        return positiveEffects;
    }

    public List<CardEffect> GetEffectsOfType<T>() {
        List<CardEffect> effects = new List<CardEffect>();
        foreach (CardEffect effect in currentEffects) {
            // T is unconstrained, so any type or interface matched by a type test works.
            if (effect is T)
                effects.Add(effect);
        }
        return effects;
    }

    public List<CardEffect> GetEffectsFromCard(Card originalCard) {
        List<CardEffect> effects = new List<CardEffect>();
        foreach (CardEffect effect in currentEffects) {
            if (effect.originatingCard == originalCard) {
                effects.Add(effect);
            }
        }
        return effects;
    }

    public CardEffect ApplyCardEffect(CardEffect cardEffectTemplate, Ability ability) {
        // Clones the template as a child of this card, so the template itself is never mutated.
        CardEffect cardEffect = Instantiate(cardEffectTemplate.gameObject, this.transform).GetComponent<CardEffect>();
        cardEffect.currentDuration = cardEffect.initialDuration;
        cardEffect.originatingCard = ability.thisCard();
        cardEffect.playerTurnEffectCreated = GC().GetCurrentPlayer();
        cardEffect.templateEffect = cardEffectTemplate;
        // The effect is added to the list before OnCreationScript so that script already sees it
        // attached.
        this.currentEffects.Add(cardEffect);
        cardEffect.OnCreationScript();

        // The applied event carries the template, not the clone that is returned.
        GC().Bus.Publish<AbilityAppliedCardEffectEvent>(new AbilityAppliedCardEffectEvent(cardEffectTemplate, ability, this));
        GC().Bus.Publish<CardStatusChangedEvent>(new CardStatusChangedEvent(this));
        return cardEffect;
    }


    public void RemoveCardEffect(CardEffect cardEffect, Ability ability = null) {
        currentEffects.Remove(cardEffect);
        // Listeners hear of the removal before Destroy, which Unity defers until the end of the
        // frame.
        GC().Bus.Publish<CardEffectRemovedEvent>(new CardEffectRemovedEvent(cardEffect, ability, this));
        Destroy(cardEffect.gameObject);
        GC().Bus.Publish<CardStatusChangedEvent>(new CardStatusChangedEvent(this));
    }

    /// <summary>
    /// Returns the first Ability flagged as delayed, or null if there is none.
    /// </summary>
    public Ability GetDelayedAbility() {
        foreach (Ability ability in this.GetComponents<Ability>()) {
            if (ability.isDelayedAbility) {
                return ability;
            }
        }
        return null;
    }

}
