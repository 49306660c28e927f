using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillAxeSpecialization1 : Ability
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // Checked again at resolution: the creature must still be in play with 2 or less life. It
        // then takes 2 damage of the axe's type, kept from the hit, as the axe may be gone by now.
        if (this.targetSummon.IsInPlay() && this.targetSummon.GetCurrentLife() <= 2)
        {
            this.targetSummon.TakeDamageFrom(this.thisCard(), 2, this.damageType, null, false, false);
        }
    }

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        // Only when the hero's hit damages a creature, during the controller's turn, with an axe
        // equipped.
        if (gameEvent.amount > 0 && gameEvent.attackerCard == this.thisCard().controllingPlayer.GetHero() && gameEvent.defenderCard is Creature && GC().GetCurrentPlayer() == this.thisCard().controllingPlayer && this.thisCard().controllingPlayer.currentWeapon != null && this.thisCard().controllingPlayer.currentWeapon.weaponType == WeaponType.Axe)
        {
            this.targetSummon = (Creature)gameEvent.defenderCard;
            this.damageType = this.thisCard().controllingPlayer.currentWeapon.damageType;
            if (this.targetSummon.IsInPlay() && this.targetSummon.GetCurrentLife() <= 2)
            {
                this.GC().StackTrigger(this);
            }
        }
    }

    private Creature targetSummon;
    private DamageType damageType;
}
