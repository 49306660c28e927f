/*
 * When the controller's hero damages a character during the opponent's turn while this sigil is in
 * play, the current weapon gains modifiedAmount attack and the sigil's duration is reduced.
 */
using System;

public class SigilKeenCounter1 : Ability
{
    public int modifiedAmount;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // With no weapon equipped, only the duration reduction happens.
        if (thisCard().controllingPlayer.currentWeapon != null)
        {
            thisCard().controllingPlayer.currentWeapon.SetCurrentAttack(thisCard().controllingPlayer.currentWeapon.GetCurrentAttack() + modifiedAmount);
        }
        ((Sigil)thisCard()).ReduceDuration();
    }

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if (gameEvent.attackerCard == thisCard().controllingPlayer.GetHero() && gameEvent.defenderCard is Character && GC().GetCurrentPlayer() != thisCard().controllingPlayer && ((Sigil)thisCard()).IsInPlay())
        {
            GC().StackTrigger(this);
        }
    }
}
