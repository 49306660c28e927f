/*
 * After a friendly spell deals electric damage, a percentageChance roll may stack a follow-up hit
 * on the same character for modifiedDamagePercentage of the damage dealt.
 */
using System;
using UnityEngine;

public class SkillTwinLightning : Damage
{
    private Character newTarget;
    public int percentageChance = 20;
    public int modifiedDamagePercentage = 20;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (this.newTarget.IsInPlay())
        {
            this.newTarget.TakeDamageFrom(this.thisCard(), this.damageAmount, this.damageType);
        }
    }

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        // Range(1, 101) rolls 1 to 100, so a chance of 20 passes on 20 values.
        if (gameEvent.amount > 0 && gameEvent.damageType == DamageType.Electric && gameEvent.attackerCard is Spell && gameEvent.attackerCard.controllingPlayer == this.thisCard().controllingPlayer && 
            this.percentageChance >= UnityEngine.Random.Range(1, 101) && ((Character)gameEvent.defenderCard).IsInPlay())
        {
            this.newTarget = (Character)gameEvent.defenderCard;
            // Rounded down: 12 damage at 20 percent gives 2.4, so 2. Under 5 damage at 20 percent
            // gives 0.
            this.damageAmount = Mathf.FloorToInt((gameEvent.amount * this.modifiedDamagePercentage) * 0.01f);
            base.GC().StackTrigger(this);
        }
    }
}
