/*
 * Remembers the latest spell cast from the delayed zone, by any player. The next time that spell
 * deals damage, it is forgotten and a trigger adds armorToAdd armor to the controller's hero. Cast
 * events come from a bus subscription that is added at start and removed on destroy.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillDelaySpecialization : Ability
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        this.thisCard().controllingPlayer.GetHero().AddArmor(this.thisCard(), this.armorToAdd, null);
    }

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if (gameEvent.attackerCard == this.damageSpell)
        {
            // Clearing the spell first means only its first damage event grants armor, even if it
            // hits several characters.
            this.damageSpell = null;
            base.GC().StackTrigger(this);
        }
    }

    protected override void OtherStartItems()
    {
        base.OtherStartItems();
        this.GC().Bus.Subscribe<CastableCastEvent>(new Action<CastableCastEvent>(this.OnCastableCast));
    }

    protected override void OtherOnDestroyItems()
    {
        base.OtherOnDestroyItems();
        this.GC().Bus.Unsubscribe<CastableCastEvent>(new Action<CastableCastEvent>(this.OnCastableCast));
    }

    private void OnCastableCast(CastableCastEvent gameEvent)
    {
        if (gameEvent.card is Spell && gameEvent.castFromDelayedZone)
        {
            this.damageSpell = (Spell)gameEvent.card;
        }
    }

    public int armorToAdd;

    private Spell damageSpell;
}
