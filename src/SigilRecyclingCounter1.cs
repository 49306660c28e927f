/*
 * When the controller's hero counterattacks a character while this sigil is in play, its equipped
 * weapon is returned to hand, or into a random deck position if putInHand is false. The sigil's
 * duration is then reduced.
 */
using System;

public class SigilRecyclingCounter1 : Ability
{
    private Weapon oldWeapon;

    public bool putInHand;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // The field is null if no weapon was equipped. A weapon that is no longer equipped by
        // resolution is left alone, and no duration is spent.
        if (oldWeapon != null && oldWeapon.IsEquipped())
        {
            if (putInHand) oldWeapon.controllingPlayer.ReturnCardToHand(oldWeapon);
            else oldWeapon.controllingPlayer.PutCardIntoDeck(oldWeapon, UnityEngine.Random.Range(0, oldWeapon.controllingPlayer.cardsInDeck.Count));
            ((Sigil)thisCard()).ReduceDuration();
        }
    }

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if (gameEvent.attackerCard == thisCard().controllingPlayer.GetHero() && gameEvent.defenderCard is Character && gameEvent.isCounterAttack && ((Sigil)thisCard()).IsInPlay())
        {
            oldWeapon = thisCard().controllingPlayer.currentWeapon;
            GC().StackTrigger(this);
        }
    }
}
