/*
 * Heals the controlling player's hero by amountToRestore on resolution, unless the hero took fire
 * or acid damage since the last resolution. A bus subscription feeds OnCharacterDamaged, which
 * only sets the flag. AbilityFunction reads the flag and then clears it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class SkillTrollRegeneration : Ability
{
    public int amountToRestore;
    public bool hasBeenDamagedByFireOrAcidThisTurn;

    protected override void OtherStartItems()
    {
        base.OtherStartItems();
        base.GC().Bus.Subscribe<CharacterDamagedEvent>(new Action<CharacterDamagedEvent>(this.OnCharacterDamaged));
    }

    protected override void OtherOnDestroyItems()
    {
        base.OtherOnDestroyItems();
        base.GC().Bus.Unsubscribe<CharacterDamagedEvent>(new Action<CharacterDamagedEvent>(this.OnCharacterDamaged));
    }

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if (gameEvent.defenderCard == this.thisCard().controllingPlayer.GetHero() && (gameEvent.damageType == DamageType.Acid || gameEvent.damageType == DamageType.Fire) && gameEvent.amount > 0)
        {
            this.hasBeenDamagedByFireOrAcidThisTurn = true;
        }
    }

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (!this.hasBeenDamagedByFireOrAcidThisTurn)
        {
            ((Character)targetCard).RestoreLifeFrom(this.thisCard(), this.amountToRestore);
        }
        // The flag is cleared whether or not healing happened, so one burn blocks only one
        // resolution.
        this.hasBeenDamagedByFireOrAcidThisTurn = false;
    }

    public override List<Card> CalculateTargets(Character target)
    {
        List<Card> targets = new List<Card>();
        // The hero is the sole target, whatever target is passed in.
        targets.Add(this.thisCard().controllingPlayer.GetHero());
        return targets;
    }
}
