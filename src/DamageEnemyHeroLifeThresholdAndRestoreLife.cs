/*
 * A finisher. The opposing hero is a valid target only when its current life is at or below a
 * threshold: either lifeRemaining itself, or lifeRemaining percent of its max life. On resolution
 * it damages that hero and restores lifeToRestore to the controller's hero. The AI picks the
 * opposing hero whenever targeting allows.
 */
using System.Collections.Generic;
public class DamageEnemyHeroLifeThresholdAndRestoreLife : Damage
{
    public int lifeRemaining;
    public bool isLifePercentage;
    public int lifeToRestore;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
            // The heal sits inside the in-play check, so a target already out of play gives no
            // heal.
            thisCard().controllingPlayer.GetHero().RestoreLifeFrom(thisCard(),lifeToRestore);
        }
    }

    public override bool CanTargetCard(Card targetCard)
    {
        if (targetCard is Hero && targetCard == thisCard().controllingPlayer.GetOpponent().GetHero())
        {
            if (isLifePercentage)
            {
                // Example: lifeRemaining 30 with max life 30 gives 9.0, so the hero qualifies at 9
                // life or less. The float product is compared without rounding.
                if (lifeRemaining * 0.01f * thisCard().controllingPlayer.GetOpponent().GetHero().maxLife >= thisCard().controllingPlayer.GetOpponent().GetHero().GetCurrentLife())
                    return true;
            }
            else
            {
                // Fixed threshold example: lifeRemaining 10 means the hero qualifies at 10 life or
                // less.
                if (lifeRemaining >= thisCard().controllingPlayer.GetOpponent().GetHero().GetCurrentLife())
                    return true;
            }
        }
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
