using System;
using UnityEngine;
using System.Collections.Generic;

public class SkillSweepingStrikes : Ability
{
    private Card defender;
    private int damageAmount;
    private DamageType damageType;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        ((Character)targetCard).TakeDamageFrom(this.thisCard(), Mathf.FloorToInt(this.damageAmount / 2f), this.damageType);
    }

    public override List<Card> CalculateTargets(Character target = null)
    {
        List<Card> targets = new List<Card>();
        // Targets are the cards directly left and right of the defender in its controller's play
        // list. An edge position yields only one neighbour, and a defender gone from play none.
        int defenderIndex = this.defender.controllingPlayer.cardsInPlay.IndexOf(this.defender);
        if (defenderIndex - 1 >= 0)
        {
            targets.Add(this.defender.controllingPlayer.cardsInPlay[defenderIndex - 1]);
        }
        if (defenderIndex >= 0 && defenderIndex + 1 < this.defender.controllingPlayer.cardsInPlay.Count)
        {
            targets.Add(this.defender.controllingPlayer.cardsInPlay[defenderIndex + 1]);
        }
        return targets;
    }

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        // Requires a melee weapon, this player's turn, a non-hero defender and more than 1 damage,
        // so the halved damage is never zero.
        if (gameEvent.amount > 1 && gameEvent.attackerCard == this.thisCard().controllingPlayer.GetHero() && this.thisCard().controllingPlayer.currentWeapon && 
            !this.thisCard().controllingPlayer.currentWeapon.isRanged && base.GC().GetCurrentPlayer() == this.thisCard().controllingPlayer && !(gameEvent.defenderCard is Hero))
        {
            this.defender = gameEvent.defenderCard;
            this.damageAmount = gameEvent.amount;
            // The weapon's type is kept, as the weapon may be gone when the trigger resolves.
            this.damageType = this.thisCard().controllingPlayer.currentWeapon.damageType;
            base.GC().StackTrigger(this);
        }
    }
}
