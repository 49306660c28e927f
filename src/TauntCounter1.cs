/*
 * Ability that may target only its controller's own hero. On resolving, it gives that hero
 * armorToAdd armor and applies heroCardEffect with this ability as the source.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class TauntCounter1 : Ability
{
    
    public CardEffect heroCardEffect;
    public int armorToAdd;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        thisCard().controllingPlayer.GetHero().AddArmor(thisCard(), armorToAdd);
        thisCard().controllingPlayer.GetHero().ApplyCardEffect(heroCardEffect, this);
    }
    public override bool CanTargetCard(Card targetCard)
    {
        return (base.CanTargetCard(targetCard) &&
            targetCard == thisCard().controllingPlayer.GetHero());
    }
}
