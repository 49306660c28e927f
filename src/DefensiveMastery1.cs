/*
 * Always targets the controller's own hero and gives it armorToAdd armor, but only when that hero
 * currently has 0 armor.
 */
using System.Collections.Generic;
using UnityEngine;

public class DefensiveMastery1 : Ability
{
    public int armorToAdd = 1;

    public override List<Card> CalculateTargets(Character target)
    {
	    List<Card> newTargets = new List<Card>();
	    newTargets.Add(thisCard().controllingPlayer.GetHero());
	    return newTargets;
    }

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
	    // The zero-armor check means repeated triggers never build armor past armorToAdd from this
	    // ability.
	    if (targetCard is Hero && ((Hero)targetCard).GetCurrentArmor() == 0)
	    {
		    ((Hero)targetCard).AddArmor(thisCard(), armorToAdd, null);
	    }
    }
}
