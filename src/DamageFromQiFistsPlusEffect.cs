/*
 * Damages a character for the controller hero's current attack times multiplier, using the
 * equipped weapon's damage type. It applies the inherited cardEffect only if the target survives.
 */
using System.Collections.Generic;
using System.Linq;
/// <summary>
/// Every path needs the equipped weapon to come from QiFistsTemplateCard. CanTargetCard adds that
/// condition to the base rules, and the AI returns null without it.
/// </summary>
public class DamageFromQiFistsPlusEffect : ApplyCardEffect
{
    public int multiplier = 1;
    public Weapon QiFistsTemplateCard;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            ((Character)targetCard).TakeDamageFrom(thisCard(), thisCard().controllingPlayer.GetHero().GetCurrentAttack() * multiplier, thisCard().controllingPlayer.currentWeapon.damageType);
            // A target killed by the damage gets no effect.
            if (((Character)targetCard).IsInPlay() == true)
                ((Character)targetCard).ApplyCardEffect(cardEffect, this);
        }
    }

    //AI logic
    public override Character AIFindTarget()
    {
        // The AI uses this weapon check as its first gate. The targeting rule in CanTargetCard
        // requires the same weapon.
        if (thisCard().controllingPlayer.currentWeapon == null || thisCard().controllingPlayer.currentWeapon.originalTemplate != QiFistsTemplateCard)
            return null;

        List<Card> candidateList = new List<Card>();
        List<Card> targetList = new List<Card>();
        //prioritise targets in order of current life
        candidateList.AddRange(thisCard().controllingPlayer.GetOpponent().cardsInPlay);
        foreach (Card c in candidateList.OrderByDescending(x => (((Character)x).GetCurrentLife())))
        {
            // The AI compares each creature's life with the hero's attack alone. For example, with
            // attack 3, creatures at 3 life or less are kept.
            if (((Creature)c).GetCurrentLife() <= thisCard().controllingPlayer.GetHero().GetCurrentAttack() && CanTargetCard(c))
                targetList.Add(c);
        }
        //get the highest target and damage that
        if (targetList.Count > 0)
        {
            // targetList keeps the descending order, so index 0 is the highest-life creature that
            // passed. With none, the opposing hero is tried, then null.
            return (Character)targetList[0];
        }
        else if (CanTargetCard(thisCard().controllingPlayer.GetOpponent().GetHero()))
        {
            return thisCard().controllingPlayer.GetOpponent().GetHero();
        }
        return null;
    }

    public override bool CanTargetCard(Card targetCard)
    {
        if (base.CanTargetCard(targetCard) && thisCard().controllingPlayer.currentWeapon != null && thisCard().controllingPlayer.currentWeapon.originalTemplate == QiFistsTemplateCard)
            return true;
        return false;
    }
}
