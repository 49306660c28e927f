/*
 * Moves up to maxArmourRemoved armor (5 by default) from a targeted hero to the controller's hero.
 * Only heroes with armor can be targeted. The AI picks the opposing hero when it qualifies.
 */
using UnityEngine;

public class StealArmor1 : Ability
{
    public int maxArmourRemoved = 5;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Hero)
        {
            // Capped by what the target holds: 3 armor moves 3, and 8 armor moves 5.
            var stealArmor = Mathf.Min(maxArmourRemoved, ((Hero)targetCard).GetCurrentArmor());
            ((Hero)targetCard).RemoveArmor(this.thisCard(), stealArmor);
            this.thisCard().controllingPlayer.GetHero().AddArmor(this.thisCard(), stealArmor);
        }
    }

    public override Character AIFindTarget()
    {
        if (this.thisCard().controllingPlayer.GetOpponent().GetHero().GetCurrentArmor() > 0 && this.CanTargetCard(this.thisCard().controllingPlayer.GetOpponent().GetHero()))
        {
            return this.thisCard().controllingPlayer.GetOpponent().GetHero();
        }
        return null;
    }

    public override bool CanTargetCard(Card targetCard)
    {
        return targetCard is Hero && ((Hero)targetCard).GetCurrentArmor() > 0;
    }
}
