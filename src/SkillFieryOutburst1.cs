/*
 * Damages a character still in play for a tenth of the hero's missing life, rounded, plus the
 * current weapon's attack, or plus zero without a weapon.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillFieryOutburst1 : Damage
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            int missingLife = this.thisCard().controllingPlayer.GetHero().maxLife - this.thisCard().controllingPlayer.GetHero().GetCurrentLife();
            int weaponAttack = 0;
            if (this.thisCard().controllingPlayer.currentWeapon != null)
            {
                weaponAttack += this.thisCard().controllingPlayer.currentWeapon.GetCurrentAttack();
            }
            // Example: max life 30 and current life 5 leave 25 missing, and 2.5 is rounded by
            // Mathf.RoundToInt to the even 2. With a 3-attack weapon the hit is 5, and the result
            // overwrites damageAmount.
            this.damageAmount = Mathf.RoundToInt(missingLife / 10f) + weaponAttack;
            ((Character)targetCard).TakeDamageFrom(this.thisCard(), this.damageAmount, this.damageType, null, false, false);
        }
    }
}
