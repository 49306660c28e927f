/*
 * Deals damageAmount plus, on a successful roll, additionalDamage to a Character that is still in
 * play.
 */
using UnityEngine;

public class DamagePlusChanceOfMoreDamage : Damage
{
    public float chanceForMore;
    public int additionalDamage;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        int totalDamage = damageAmount;
        // With chanceForMore 0.25, about one roll in four adds the bonus, and a value of 1 or more
        // always adds it.
        if (Random.Range(0f, 1f) <= chanceForMore)
        {
            totalDamage += additionalDamage;
        }

        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            ((Character)targetCard).TakeDamageFrom(thisCard(), totalDamage, damageType);
        }
    }
}
