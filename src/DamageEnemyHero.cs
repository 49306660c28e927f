/*
 * Damage limited to the opposing hero. CanTargetCard accepts only that hero, CalculateTargets
 * returns it as the single target, and the AI picks it whenever targeting allows.
 * DamageEnemyHeroImproveWeapon builds on this class.
 */
using System.Collections.Generic;
public class DamageEnemyHero : Damage
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // If the hero is no longer in play at resolution, nothing happens.
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
        }
    }

    public override bool CanTargetCard(Card targetCard)
    {
        if (targetCard is Hero && targetCard == thisCard().controllingPlayer.GetOpponent().GetHero())
            return true;
        else
            return false;
    }

    public override List<Card> CalculateTargets(Character target = null)
    {
        List<Card> toReturn = new List<Card>();
        toReturn.Add(thisCard().controllingPlayer.GetOpponent().GetHero());
        return toReturn;
    }

    //AI logic
    public override Character AIFindTarget()
    {
        if (CanTargetCard(thisCard().controllingPlayer.GetOpponent().GetHero()))
            return thisCard().controllingPlayer.GetOpponent().GetHero();
        else
            return null;
    }
}
