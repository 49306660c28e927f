/*
 * When the controller's hero deals counterattack damage to a character while this sigil is in
 * play, the hero gains that much armor and the sigil's duration is reduced. A zero amount grants
 * nothing and costs no duration.
 */
using System;

public class SigilArmorCounter1 : Ability
{
    private int armourToAdd;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (armourToAdd > 0)
        {
            thisCard().controllingPlayer.GetHero().AddArmor(thisCard(), armourToAdd, null);
            ((Sigil)thisCard()).ReduceDuration();
        }
    }

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if (gameEvent.attackerCard == thisCard().controllingPlayer.GetHero() && gameEvent.defenderCard is Character && gameEvent.isCounterAttack && ((Sigil)thisCard()).IsInPlay())
        {
            armourToAdd = gameEvent.amount;
            GC().StackTrigger(this);
        }
    }
}
