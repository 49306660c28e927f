/*
 * Ability that returns a creature in play to the hand of its original owner, who may not be its
 * current controller. CanTargetCard accepts any creature and does not call the base check.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Unsummon : Ability
{
    

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Creature && ((Creature)targetCard).IsInPlay())
        {
            targetCard.originalOwnerPlayer.ReturnCardToHand(targetCard);
        }
    }

    public override bool CanTargetCard(Card targetCard)
    {
        if (targetCard is Creature)
            return true;
        return false;
    }
}
