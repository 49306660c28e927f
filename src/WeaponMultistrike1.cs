/*
 * Ability that can target only its controller's own hero while a weapon is equipped. It adds the
 * weapon's current durability to the hero's remaining attacks this turn and applies
 * cardEffectTemplate to the opposing hero.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class WeaponMultistrike1 : Ability
{
    
    public CardEffect cardEffectTemplate;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // currentWeapon is used without a null check, so this relies on CanTargetCard having
        // required a weapon; for example, 1 attack left plus durability 3 gives 4 attacks.
        thisCard().controllingPlayer.GetHero().SetAttacksRemainingThisTurn(thisCard().controllingPlayer.GetHero().GetAttacksRemainingThisTurn() +
            thisCard().controllingPlayer.currentWeapon.GetCurrentDurability());
        thisCard().controllingPlayer.GetOpponent().GetHero().ApplyCardEffect(cardEffectTemplate, this);
    }
    public override bool CanTargetCard(Card targetCard)
    {
        return (base.CanTargetCard(targetCard) &&
            targetCard == thisCard().controllingPlayer.GetHero() &&
            thisCard().controllingPlayer.currentWeapon != null);
    }
}
