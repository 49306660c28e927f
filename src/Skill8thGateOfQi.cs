/*
 * Banks the controller's unspent resources plus two as uses on the skill, then empties their
 * resource pool. Once the banked total reaches eight, it resets to zero and every listed card
 * effect is applied to the hero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Skill8thGateOfQi : Ability
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        Skill skill = (Skill)this.thisCard();
        skill.SetUsesRemaining(skill.GetUsesRemaining() + skill.controllingPlayer.GetResourcesThisTurn() + 2);
        skill.controllingPlayer.SetResourcesThisTurn(0);
        // Example: 3 uses held plus 4 resources gives 3 + 4 + 2 = 9, which reaches the threshold
        // and resets to 0, so the extra 1 is dropped.
        if (skill.GetUsesRemaining() >= 8)
        {
            skill.SetUsesRemaining(0);
            using (List<CardEffect>.Enumerator enumerator = this.cardEffects.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    CardEffect cEffect = enumerator.Current;
                    skill.controllingPlayer.GetHero().ApplyCardEffect(cEffect, this);
                }
            }
        }
    }

    public List<CardEffect> cardEffects;
}
