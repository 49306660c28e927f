/*
 * Limits an applied card effect to characters whose current life is at most maxLifeAffected, 20
 * unless set.
 */
using UnityEngine;

public class Slumber1 : ApplyCardEffect
{
    public int maxLifeAffected = 20;

    public override bool CanTargetCard(Card targetCard)
    {
        return targetCard is Character && ((Character)targetCard).GetCurrentLife() <= this.maxLifeAffected;
    }
}
