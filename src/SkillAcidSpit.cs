/*
 * Deals baseDamage acid damage to the chosen target, provided it is a Character that is still in
 * play when the ability resolves.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillAcidSpit : Ability
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            ((Character)targetCard).TakeDamageFrom(this.thisCard(), this.baseDamage, DamageType.Acid, null, false, false);
        }
    }

    public override List<Card> CalculateTargets(Character target = null)
    {
        List<Card> targets = new List<Card>();
        // The candidates are every opposing card in play, each cast to Creature by the foreach,
        // plus the opposing hero, though CanTargetCard accepts only heroes.
        foreach (Creature creature in this.thisCard().controllingPlayer.GetOpponent().cardsInPlay)
        {
            targets.Add(creature);
        }
        targets.Add(this.thisCard().controllingPlayer.GetOpponent().GetHero());
        return targets;
    }

    public override bool CanTargetCard(Card targetCard)
    {
        return targetCard is Hero;
    }

    /// <summary>
    /// The AI picks the opposing hero whenever CanTargetCard accepts it, and otherwise returns
    /// null.
    /// </summary>
    public override Character AIFindTarget()
    {
        if (this.CanTargetCard(this.thisCard().controllingPlayer.GetOpponent().GetHero()))
        {
            return this.thisCard().controllingPlayer.GetOpponent().GetHero();
        }
        return null;
    }

    public int baseDamage;
}
