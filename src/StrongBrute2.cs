/*
 * Each time this card deals damage outside a counterattack, the amount is stored and a trigger is
 * stacked. On resolution it heals this card, if still in play, and the controller's hero by that
 * amount.
 */
using System;
using UnityEngine;

public class StrongBrute2 : Ability
{
    private int amountToAdd;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (((Character)this.thisCard()).IsInPlay())
        {
            ((Character)this.thisCard()).RestoreLifeFrom(this.thisCard(), this.amountToAdd);
        }
        this.thisCard().controllingPlayer.GetHero().RestoreLifeFrom(this.thisCard(), this.amountToAdd);
    }

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if (!gameEvent.isCounterAttack && gameEvent.attackerCard == this.thisCard() && gameEvent.amount > 0)
        {
            this.amountToAdd = gameEvent.amount;
            base.GC().StackTrigger(this);
        }
    }
}
