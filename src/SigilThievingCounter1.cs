/*
 * When the opponent's hero counterattacks a character while this sigil is in play, the opponent's
 * equipped weapon is removed from the game and a new copy goes to the controller's hand. The
 * sigil's duration is then reduced.
 */
using System;

public class SigilThievingCounter1 : Ability
{
    private Weapon oldWeapon;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (oldWeapon != null && oldWeapon.IsEquipped())
        {
            // The copy is built from originalTemplate before the equipped weapon is removed,
            // rather than moving that weapon object.
            Card card = thisCard().controllingPlayer.CreateCardFromTemplate(oldWeapon.originalTemplate);
            oldWeapon.controllingPlayer.RemoveCardFromGame(oldWeapon);
            thisCard().controllingPlayer.ReturnCardToHand(card);
            ((Sigil)thisCard()).ReduceDuration();
        }
    }

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if (gameEvent.attackerCard == thisCard().controllingPlayer.GetOpponent().GetHero() && gameEvent.defenderCard is Character && gameEvent.isCounterAttack && ((Sigil)thisCard()).IsInPlay())
        {
            oldWeapon = thisCard().controllingPlayer.GetOpponent().currentWeapon;
            GC().StackTrigger(this);
        }
    }
}
