/*
 * While this sigil is in play, each spell cast by either player stacks a trigger. The trigger
 * deals damageAmount of damageType to the hero of the player who cast the spell.
 */
using System;

public class SigilDamageHeroOnSpellCast : Damage
{
    private Hero targetHero;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        targetHero.TakeDamageFrom(thisCard(), damageAmount, damageType, null, false, false);
    }

    protected override void OtherStartItems()
    {
        base.OtherStartItems();
        GC().Bus.Subscribe<CastableCastEvent>(new Action<CastableCastEvent>(OnCastableCast));
    }

    protected override void OtherOnDestroyItems()
    {
        base.OtherOnDestroyItems();
        GC().Bus.Unsubscribe<CastableCastEvent>(new Action<CastableCastEvent>(OnCastableCast));
    }

    private void OnCastableCast(CastableCastEvent gameEvent)
    {
        if (gameEvent.card is Spell && ((Sigil)thisCard()).IsInPlay())
        {
            // The hero is stored in a field because AbilityFunction does not get the cast event.
            // The field holds only the most recent caster's hero.
            targetHero = gameEvent.card.controllingPlayer.GetHero();
            GC().StackTrigger(this);
        }
    }
}
