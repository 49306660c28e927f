/*
 * Gives the controller's hero armorAmount armor and deals the hero's whole armor as crushing
 * damage to an enemy creature. It then strips all of the hero's armor.
 */
using UnityEngine;

public class StrikingBracers1 : Ability
{
    public int armorAmount;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        this.thisCard().controllingPlayer.GetHero().AddArmor(this.thisCard(), this.armorAmount);
        ((Creature)targetCard).TakeDamageFrom(this.thisCard(), this.thisCard().controllingPlayer.GetHero().GetCurrentArmor(), DamageType.Crushing, null, false, false);
        this.thisCard().controllingPlayer.GetHero().RemoveArmor(this.thisCard(), this.thisCard().controllingPlayer.GetHero().GetCurrentArmor(), null);
    }

    public override bool CanTargetCard(Card targetCard)
    {
        return base.CanTargetCard(targetCard) && targetCard.controllingPlayer != this.thisCard().controllingPlayer && targetCard is Creature;
    }
}
