/*
 * Damages the opposing hero directly and ignores the passed target. It then moves the first weapon
 * found in the controller's deck into their hand. Targeting adds the opposing-hero requirement to
 * the base rules.
 */
using System.Collections.Generic;
public class DamageEnemyHeroAndDrawNextWeapon : Damage
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        thisCard().controllingPlayer.GetOpponent().GetHero().TakeDamageFrom(thisCard(), damageAmount, damageType);

        //has to use a new array as we are removing things in the loop
        foreach(Card card in thisCard().controllingPlayer.cardsInDeck.ToArray())
        {
            if (card is Weapon)
            {
                card.controllingPlayer.cardsInDeck.Remove(card);
                card.controllingPlayer.ReturnCardToHand(card);
                // The loop stops after the first weapon, so at most one card moves. With no weapon
                // in the deck, only the damage happens.
                break;
            }
        }
        return;
    }

    public override bool CanTargetCard(Card targetCard)
    {
        return base.CanTargetCard(targetCard) && targetCard == thisCard().controllingPlayer.GetOpponent().GetHero();
    }
}
