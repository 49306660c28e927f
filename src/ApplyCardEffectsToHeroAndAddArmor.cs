/*
 * Targets the controller's hero, applies every effect in cardEffects to it in order, and then adds
 * armorToAdd armor with this card as the source.
 */
using System.Collections.Generic;
using UnityEngine;

public class ApplyCardEffectsToHeroAndAddArmor : ApplyCardEffects
{
    public int armorToAdd;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // Targets that are not Characters get neither the effects nor the armor.
        if (targetCard is Character character)
        {
            foreach (CardEffect cardEffect in cardEffects)
            {
                character.ApplyCardEffect(cardEffect, this);
            }
            ((Hero)character).AddArmor(thisCard(), armorToAdd);
        }
    }
    public override List<Card> CalculateTargets(Character target)
    {
        List<Card> targets = new List<Card>();
        targets.Add(thisCard().controllingPlayer.GetHero());
        return targets;
    }
}
