/*
 * Weapon ability that, when its controller's hero attacks while this card is the equipped weapon,
 * remembers the attacked character and stacks a trigger. On resolving, it lowers that character's
 * life by lifeToReduce through SetCurrentLife instead of dealing damage.
 */
using System;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class UnholyMace1 : Ability
{
    /// <summary>
    /// Set in OnCharacterAttacks before the trigger is stacked; AbilityFunction reads this field
    /// instead of its targetCard argument.
    /// </summary>
    private Character newTarget;
    public int lifeToReduce;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (newTarget.IsInPlay())
        {
            newTarget.SetCurrentLife(newTarget.GetCurrentLife() -lifeToReduce);
        }
    }

    public override void OnCharacterAttacks(CharacterAttacksEvent gameEvent)
    {
        if (gameEvent.sourceCard == thisCard().controllingPlayer.GetHero() && thisCard().controllingPlayer.currentWeapon == thisCard())
        {
            newTarget = (Character)gameEvent.targetCard;
            GC().StackTrigger(this);
        }
    }
}
