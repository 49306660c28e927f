/*
 * Models a combat card with attack, life and maximum life, and a per-turn attack count that is
 * refilled by turn-start events on the bus. Attack and damage results come from card effects
 * attached to the character. ModifyAttack changes attack and PreventAttack stops attacking, while
 * Shield and immunity effects cancel damage and global and reduction effects rescale it. Stat
 * changes publish CardStatusChangedEvent so listeners can refresh. Life at or below zero sends the
 * card to its player's DestroyCard. Subclasses supply IsInPlay, which returns false here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class Character : Card
{
    public int initialAttack;
    public int initialLife;
    protected int currentAttack;
    public int currentLife;
    /// <summary>
    /// Backing field for maxLife; writing it directly skips the status event that the property
    /// publishes.
    /// </summary>
    public int _maxLife;
    protected int attacksRemainingThisTurn;
    public List<Race> race = new List<Race>();
    public DamageType attackDamageType;

    public override void OnCreationScript()
    {
        base.OnCreationScript();
        // Paired with the unsubscribe in OnDestroy, which only runs when subsRegistered is true.
        GC().Bus.Subscribe<TurnStartedEvent>(OnTurnStarted);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        if (GC() != null && subsRegistered == true)
            GC().Bus.Unsubscribe<TurnStartedEvent>(OnTurnStarted);
    }

    public override void InitialiseStats()
    {
        base.InitialiseStats();
        currentLife = initialLife;
        currentAttack = initialAttack;
        _maxLife = initialLife;

        // Starts at zero, so a freshly initialised character cannot attack until its controller's
        // next TurnStartedEvent grants an attack.
        attacksRemainingThisTurn = 0;
    }

    /// <summary>
    /// Receives every player's turn start, but only the controller's turn refills the count, and
    /// only while the card is in play. The count is set to exactly one rather than added to.
    /// </summary>
    public virtual void OnTurnStarted(TurnStartedEvent gameEvent)
    {
        if(gameEvent.currentPlayer == controllingPlayer)
        {
            if (IsInPlay())
            {
                attacksRemainingThisTurn = 1;
            }
        }
    }

    /// <summary>
    /// Every check must pass: it is the controller's turn, the card is in play, an attack remains,
    /// and no PreventAttack effect is attached.
    /// </summary>
    public virtual bool CanAttackThisTurn()
    {
        if (controllingPlayer.isCurrentPlayer() == false)
        {
            return false;
        }
        if (IsInPlay() == false)
        {
            return false;
        }
        if (attacksRemainingThisTurn == 0)
        {
            return false;
        }
        if (GetEffectsOfType<PreventAttack>().Count > 0)
        {
            return false;
        }
        return true;
    }

    public virtual int GetCurrentAttackWithPrevention()
    {
        if (GetEffectsOfType<PreventAttack>().Count > 0)
        {
            return 0;
        }
        return GetCurrentAttack();
    }

    public virtual void SetCurrentAttack(int newAmount)
    {
        currentAttack = newAmount;

        GC().Bus.Publish(new CardStatusChangedEvent(this));
    }

    public int GetUnmodifiedCurrentAttack()
    {
        return currentAttack;
    }

    public int maxLife
    {
        get { return _maxLife; }
        set { _maxLife = value; GC().Bus.Publish(new CardStatusChangedEvent(this)); }
    }

    // USE THIS FOR GETTING CURRENT ATTACK
    public virtual int GetCurrentAttack(Character defender=null)
    {
        // Adds up every ModifyAttack amount against the given defender (null when none) and clamps
        // at zero: base 3 with modifiers +1 and -6 gives max(0, -2) = 0.
        int modifier = 0;
        foreach(ModifyAttack m in GetEffectsOfType<ModifyAttack>())
        {
            modifier += m.GetModifiedAmount(defender);
        }
        return Mathf.Max(0, currentAttack + modifier);
    }

    public virtual int GetCurrentLife()
    {
        return currentLife;
    }

    /// <summary>
    /// Refuses the attack when either card is out of play, the attacker has no attack left, both
    /// share a controller, or the attacker targets itself.
    /// </summary>
    public virtual bool CanBeAttackedBy(Character attacker)
    {
        if (IsInPlay() == false)
        {
            return false;
        }
        if (attacker.IsInPlay() == false)
        {
            return false;
        }
        if (attacker.CanAttackThisTurn() == false)
        {
            return false;
        }
        if (attacker.controllingPlayer == controllingPlayer)
        {
            return false;
        }
        if (attacker == this)
        {
            return false;
        }
        if(controllingPlayer == attacker)
        {
            return false;
        }
        if(GetEffectsOfType<Unattackable>().Count > 0)
        {
            return false;
        }
        // A Flying defender can only be attacked by another Flying character or by a Hero whose
        // player holds a ranged weapon. A Hero with no weapon or a melee weapon is refused.
        if(GetEffectsOfType<Flying>().Count > 0 && attacker.GetEffectsOfType<Flying>().Count == 0)
        {
            if(attacker is Hero)
            {
                if(attacker.controllingPlayer.currentWeapon != null)
                {
                    if(attacker.controllingPlayer.currentWeapon.isRanged == false)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

        }
        return true;
    }

    /// <summary>
    /// Sets life with no damage events. Destruction happens only while the game state is Playing;
    /// otherwise a status change is published instead.
    /// </summary>
    public void SetCurrentLife(int newLife)
    {
        currentLife = newLife;
        if (currentLife <= 0 && GC().GetGameState() == GameState.Playing)
        {
            controllingPlayer.DestroyCard(this);
        }
        else
        {
            GC().Bus.Publish(new CardStatusChangedEvent(this));
        }
    }

    public virtual void TakeDamageFrom(Card card, int amount, DamageType damageType, CardEffect cardEffect=null,  bool delayedDeath= false, bool isCounterAttack=false)
    {
        // A zero hit returns at once and publishes no damage event.
        if (amount == 0) return;
        // One Shield absorbs the whole hit, and only the first Shield is removed. ToArray copies
        // the list so that removing an effect does not disturb the loop.
        if (GetEffectsOfType<Shield>().Count > 0)
        {
            amount = 0;
            foreach (CardEffect cardEff in GetEffectsOfType<Shield>().ToArray())
            {
                RemoveCardEffect(cardEff);
                break;
            }
        }

        bool damageImmunity = false;

        // The first one-shot immunity matching the damage type or Any zeroes the hit and is
        // consumed; any others stay attached.
        if( GetEffectsOfType<DamageImmunityOneShot>().Count > 0)
        {
            foreach (DamageImmunityOneShot damageImm in GetEffectsOfType<DamageImmunityOneShot>().ToArray())
            {
                if (damageImm.damageType == damageType || damageImm.damageType == DamageType.Any)
                {
                    amount = 0;
                    damageImmunity = true;
                    RemoveCardEffect(damageImm);
                    break;
                }
            }
        }

        // Permanent immunities zero a matching hit but are never removed.
        if (GetEffectsOfType<DamageImmunityPermanent>().Count > 0)
        {
            foreach (DamageImmunityPermanent damageImm in GetEffectsOfType<DamageImmunityPermanent>())
            {
                if (damageImm.damageType == damageType || damageImm.damageType == DamageType.Any)
                {
                    amount = 0;
                    damageImmunity = true;
                }
            }
        }

        // Modifiers apply in order: the source controller's global effects, then the opponent's,
        // then this character's DamageReduction, each taking the previous result. A Shield-zeroed
        // amount still passes through them; only a matched immunity skips them.
        if (damageImmunity == false)
        {
            foreach (CardEffect global in card.controllingPlayer.GetEffectsInPlayOfType<GlobalDamageModification>())
            {
                amount = ((GlobalDamageModification)global).ModifiedDamageAmount(damageType, amount, card, this, isCounterAttack);
            }
            foreach (CardEffect global in card.controllingPlayer.GetOpponent().GetEffectsInPlayOfType<GlobalDamageModification>())
            {
                amount = ((GlobalDamageModification)global).ModifiedDamageAmount(damageType, amount, card, this, isCounterAttack);
            }
            foreach (CardEffect reduction in GetEffectsOfType<DamageReduction>())
            {
                amount = ((DamageReduction)reduction).ModifiedDamageAmount(damageType, amount, card, isCounterAttack);
            }
        }

        // Life is not clamped and can go below zero.
        currentLife -= amount;
        GC().Bus.Publish(new CharacterDamagedEvent(card, this, amount, damageType, cardEffect, isCounterAttack));

        // With delayedDeath, combat can land both hits before checking death, so both fighters can
        // die from the same exchange.
        if (!delayedDeath)
            CheckDeath();
    }

    /// <summary>
    /// Destroys the card at zero or less life; otherwise it publishes a status change. Unlike
    /// SetCurrentLife, it does not check the game state.
    /// </summary>
    public virtual void CheckDeath()
    {
        if (currentLife <= 0)
        {
            controllingPlayer.DestroyCard(this);
        }
        else
        {
            GC().Bus.Publish(new CardStatusChangedEvent(this));
        }
    }

    /// <summary>
    /// Direct life loss that skips shields, immunities and modifiers. It publishes the life-reduced
    /// and status events before any destruction.
    /// </summary>
    public virtual void ReduceLifeFrom(Card card, int amount, CardEffect cardEffect=null)
    {
        currentLife -= amount;
        GC().Bus.Publish(new CharacterLifeReducedEvent(card, this, amount, cardEffect));
        GC().Bus.Publish(new CardStatusChangedEvent(this));

        if (currentLife <= 0)
        {
            controllingPlayer.DestroyCard(this);
        }
    }

    /// <summary>
    /// Healing is capped at max life: life 4, max 6, heal 5 becomes heal 2.
    /// </summary>
    public virtual void RestoreLifeFrom(Card card, int amount, CardEffect cardEffect = null)
    {
        if(currentLife + amount > _maxLife)
        {
            amount = _maxLife - currentLife;
        }
        currentLife += amount;
        GC().Bus.Publish(new CharacterHealedEvent(card, this, amount, cardEffect));
    }

    /// <summary>
    /// The default is out of play; Creature and Hero override this.
    /// </summary>
    public virtual bool IsInPlay()
    {
        return false;
    }

    public int GetAttacksRemainingThisTurn()
    {
        return attacksRemainingThisTurn;
    }
    public void SetAttacksRemainingThisTurn(int attacksThisTurn)
    {
        attacksRemainingThisTurn = attacksThisTurn;
    }

    public bool HasRace(Race raceToCheck)
    {
        return (race.Contains(raceToCheck));
    }
}
