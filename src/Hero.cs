/*
 * Represents a player's hero, which is always in play and whose attack comes entirely from its
 * player's current weapon. Its armour absorbs damage before life. It can attack only with a weapon
 * equipped, and cannot be attacked while any card its controller has in play carries Guard. Damage
 * follows Character's shield, immunity and modifier steps, except that modifiers always run, and
 * then splits between armour and life. Class levels are stored by HeroClass index and listed with
 * races in the description.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Hero : Character
{
    /// <summary>
    /// Indexed by the integer value of HeroClass; missing entries read as level 0.
    /// </summary>
    public List<int> classLevels = new List<int>();
    public int initialArmour;
    private int currentArmour;

    public override void OnCreationScript()
    {
        base.OnCreationScript();
        // Publishes a status change at every player's ready turn so the hero display refreshes.
        GC().Bus.Subscribe<PlayerTurnReadyEvent>(OnPlayerTurnReady);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        if(GC() != null && subsRegistered == true)
            GC().Bus.Unsubscribe<PlayerTurnReadyEvent>(OnPlayerTurnReady);
    }

    public override void InitialiseStats()
    {
        base.InitialiseStats();
        if (GC().gameMode != GameMode.Roguelike)
        {
            currentLife = initialLife;
        }

        // Armour restarts at its initial value on each initialisation.
        currentArmour = initialArmour;
    }

    public override int GetCurrentAttackWithPrevention()
    {
        if (GetEffectsOfType<PreventAttack>().Count > 0)
        {
            return 0;
        }
        return GetCurrentAttack();
    }

    // USE THIS FOR GETTING CURRENT ATTACK
    public override int GetCurrentAttack(Character defender=null)
    {
        // With no weapon the attack is zero, whatever ModifyAttack effects are attached.
        if(controllingPlayer.currentWeapon != null)
        {
            int modifier = 0;
            foreach(ModifyAttack m in GetEffectsOfType<ModifyAttack>())
            {
                modifier += m.GetModifiedAmount(defender);
            }

            // A ranged weapon gives attack only on its controller's turn, so a ranged hero
            // counter-attacks for zero; a melee weapon always counts. Weapon 4 with modifiers
            // summing -1 gives 3.
            if(controllingPlayer.currentWeapon.isRanged == false || (controllingPlayer.currentWeapon.isRanged == true && GC().GetCurrentPlayer() == controllingPlayer))
            {
                return Mathf.Max(0, controllingPlayer.currentWeapon.GetCurrentAttack() + modifier);
            }
            else
            {
                return 0;
            }
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// After the base checks, any card in the controller's play area with a Guard effect blocks
    /// attacks on the hero.
    /// </summary>
    public override bool CanBeAttackedBy(Character attacker)
    {
        if (base.CanBeAttackedBy(attacker) == false)
        {
            return false;
        }
        foreach (Card card in controllingPlayer.cardsInPlay)
        {
            if (card.GetEffectsOfType<Guard>().Count > 0)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Needs the base checks and an equipped weapon.
    /// </summary>
    public override bool CanAttackThisTurn()
    {
        if (base.CanAttackThisTurn() == false)
        {
            return false;
        }
        if (controllingPlayer.currentWeapon == null)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Same steps as Character, but the global and reduction modifiers run even after an immunity
    /// zeroed the amount.
    /// </summary>
    public override void TakeDamageFrom(Card card, int amount, DamageType damageType, CardEffect cardEffect=null, bool delayedDeath = false, bool isCounterAttack = false)
    {
        if (amount == 0) return;
        if (GetEffectsOfType<Shield>().Count > 0)
        {
            amount = 0;
            foreach (CardEffect effect in GetEffectsOfType<Shield>().ToArray())
            {
                RemoveCardEffect(effect);
                break;
            }
        }

        if (GetEffectsOfType<DamageImmunityOneShot>().Count > 0)
        {
            foreach (DamageImmunityOneShot damageImm in GetEffectsOfType<DamageImmunityOneShot>().ToArray())
            {
                if (damageImm.damageType == damageType || damageImm.damageType == DamageType.Any)
                {
                    amount = 0;
                    RemoveCardEffect(damageImm);
                    break;
                }
            }
        }

        if (GetEffectsOfType<DamageImmunityPermanent>().Count > 0)
        {
            foreach (DamageImmunityPermanent damageImm in GetEffectsOfType<DamageImmunityPermanent>())
            {
                if (damageImm.damageType == damageType || damageImm.damageType == DamageType.Any)
                {
                    amount = 0;
                }
            }
        }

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

        // Armour absorbs first: armour 3 and damage 5 remove 3 armour and 2 life. The armour event
        // is published whenever armour was above zero, even for zero damage.
        if (currentArmour > 0)
        {
            int damagedArmour = Mathf.Min(currentArmour, amount);
            int damagedLife = amount - damagedArmour;

            currentArmour -= damagedArmour;
            currentLife -= damagedLife;
            GC().Bus.Publish(new HeroArmorDamagedEvent(card, this, damagedArmour, damageType, cardEffect));
        }
        else
            currentLife -= amount;


        // Reports the full amount, including the part absorbed by armour.
        GC().Bus.Publish(new CharacterDamagedEvent(card, this, amount, damageType, cardEffect, isCounterAttack));

        if (!delayedDeath)
            CheckDeath();

        
    }

    public int GetCurrentArmor()
    {
        return currentArmour;
    }


    public virtual void AddArmor(Card card, int amount, CardEffect cardEffect=null)
    {
        // Adds with no upper cap.
        currentArmour += amount;
        GC().Bus.Publish(new HeroArmorAddedEvent(card, this, amount, cardEffect));
    }


    /// <summary>
    /// Removal is capped at current armour: armour 2, remove 5 takes 2 and reports 2.
    /// </summary>
    public virtual void RemoveArmor(Card card, int amount, CardEffect cardEffect = null)
    {
        if(currentArmour < amount)
        {
            amount = currentArmour;
        }
        currentArmour -= amount;
        GC().Bus.Publish(new HeroArmorRemovedEvent(card, this, amount, cardEffect));
    }

    public override bool IsInPlay()
    {
        //A hero is always in play because most character abilities are when they are in play.
        return true;
    }

    private void OnPlayerTurnReady(PlayerTurnReadyEvent gameEvent)
    {
        GC().Bus.Publish(new CardStatusChangedEvent(this));
    }

    /// <summary>
    /// Uses the first sprite if any, otherwise the avatar chosen in the hero menu.
    /// </summary>
    public override Sprite GetSprite()
    {
        if (sprites.Count > 0)
        {
            return sprites[0];
        }
        else
        {
            return MS().heroMenu.avatarSprites[MS().heroMenu.GetAvatarImageInt()];
        }
    }

    /// <summary>
    /// An index past the list's end reads as level 0.
    /// </summary>
    public int GetLevelForClass(HeroClass heroClass)
    {
        if(classLevels.Count > (int)heroClass)
        {
            return classLevels[(int)heroClass];
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Lists races, then each class with level above zero as name and level, each localized with
    /// the enum name as fallback, then the base description. Trim strips the trailing separators.
    /// </summary>
    public override string GetCardDescription()
    {
        string classString = "";
        for (int i = 0; i < Enum.GetNames(typeof(HeroClass)).Length; i++)
        {
            if (GetLevelForClass((HeroClass)i) > 0)
            {
                classString += MS().GetLocalizedString(((HeroClass)i).ToString(), ((HeroClass)i).ToString()) +" "+GetLevelForClass((HeroClass)i)+ ", ";
            }
        }

        string raceString = "";
        foreach (Race raceAtIndex in race)
        {
            raceString += MS().GetLocalizedString(raceAtIndex.ToString(), raceAtIndex.ToString()) + ", ";
        }

        return raceString.Trim(", ".ToCharArray()) + "\n" + classString.Trim(", ".ToCharArray()) + "\n" +
            base.GetCardDescription();
    }
}
