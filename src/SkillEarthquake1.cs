/*
 * Spends the hero's armor: each opposing card in play and the opposing hero take damage equal to
 * the current armor, then that armor is removed. Targeting is allowed only while armor is above
 * zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillEarthquake1 : Ability
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        List<Character> targets = new List<Character>();
        foreach (Character creature in this.thisCard().controllingPlayer.GetOpponent().cardsInPlay)
        {
            targets.Add(creature);
        }
        targets.Add(this.thisCard().controllingPlayer.GetOpponent().GetHero());
        foreach (Character character in targets)
        {
            // Example: with 4 armor, each opposing card and the opposing hero take 4 damage of
            // damageType, and then 4 armor is removed.
            character.TakeDamageFrom(this.thisCard(), this.thisCard().controllingPlayer.GetHero().GetCurrentArmor(), this.damageType, null, false, false);
        }
        this.thisCard().controllingPlayer.GetHero().RemoveArmor(this.thisCard(), this.thisCard().controllingPlayer.GetHero().GetCurrentArmor(), null);
    }

    public override bool CanTargetCard(Card targetCard)
    {
        return this.thisCard().controllingPlayer.GetHero().GetCurrentArmor() > 0;
    }

    public DamageType damageType;
}
