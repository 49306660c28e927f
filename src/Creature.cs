/*
 * Character that counts as in play only while it is listed in its controller's cards in play, with
 * direct attack adjustments. Its description starts with its races and damage type. It cannot be
 * cast while its controller's hero has a Silenced effect.
 */
using System;
using UnityEngine;


public class Creature : Character
{
    public override bool IsInPlay()
    {
        return controllingPlayer.cardsInPlay.Contains(this);
    }

    public void AddAttack(int amount)
    {
        currentAttack += amount;
        GC().Bus.Publish(new CardStatusChangedEvent(this));
    }

    public void RemoveAttack(int amount)
    {
        currentAttack -= amount;
        GC().Bus.Publish(new CardStatusChangedEvent(this));
    }

    public override string GetCardDescription()
    {
        string raceString = "";
        foreach(Race raceAtIndex in race)
        {
            // Each race is localized with its enum name as fallback and followed by ", ". Trim
            // then strips trailing commas and spaces before " - " and the damage type.
            raceString += MS().GetLocalizedString(raceAtIndex.ToString(), raceAtIndex.ToString()) + ", " ;
        }

        return raceString.Trim(", ".ToCharArray())+" - "+MS().GetLocalizedString(attackDamageType.ToString(), attackDamageType.ToString())+"\n" +
            base.GetCardDescription();
    }

    public override bool CanBeCastThisTurn()
    {
        if (base.CanBeCastThisTurn() == false)
        {
            return false;
        }

        if(controllingPlayer.GetHero().GetEffectsOfType<Silenced>().Count > 0)
        {
            return false;
        }

        return true;
    }
}
