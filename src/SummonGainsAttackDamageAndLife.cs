/*
 * Adds attackToAdd attack, and lifeToAdd to both max and current life, to a creature target still
 * in play. Other targets are ignored.
 */
using UnityEngine;

public class SummonGainsAttackDamageAndLife : Ability
{
    public int attackToAdd;
    public int lifeToAdd;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Creature && ((Creature)targetCard).IsInPlay())
        {
            ((Creature)targetCard).AddAttack(this.attackToAdd);
            ((Creature)targetCard).maxLife += this.lifeToAdd;
            ((Creature)targetCard).SetCurrentLife(((Creature)targetCard).GetCurrentLife() + this.lifeToAdd);
        }
    }
}
