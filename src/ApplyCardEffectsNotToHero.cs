/*
 * Keeps the inherited targeting rule but also excludes the controller's own hero.
 */
using UnityEngine;

public class ApplyCardEffectsNotToHero : ApplyCardEffects
{
    public override bool CanTargetCard(Card targetCard)
    {
        return base.CanTargetCard(targetCard) && targetCard != thisCard().controllingPlayer.GetHero();
    }
}
