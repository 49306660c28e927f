/*
 * Counts the spells its controller casts on their own turn and rewards only the first three: the
 * first adds armor to the hero, the second applies a card effect to the hero, and the third draws
 * cards, two by default. Casts are caught through a bus subscription that is added at start and
 * removed on destroy. Each cast stacks a trigger whose resolution bumps the count. The count
 * resets at turn end, so a fourth or later spell that turn does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Skill3GatesofQi : Ability
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // The count rises when the trigger resolves, not when the cast is seen, so each reward
        // follows the order in which the triggers resolve.
        this.spellsCastThisTurn++;
        if (this.spellsCastThisTurn == 1)
        {
            this.thisCard().controllingPlayer.GetHero().AddArmor(this.thisCard(), this.armorToAdd, null);
            return;
        }
        if (this.spellsCastThisTurn == 2)
        {
            this.thisCard().controllingPlayer.GetHero().ApplyCardEffect(this.effectToApply, this);
            return;
        }
        if (this.spellsCastThisTurn == 3)
        {
            for (int i = 0; i < this.cardsToDraw; i++)
            {
                this.thisCard().controllingPlayer.DrawACard();
            }
        }
    }

    protected override void OtherStartItems()
    {
        base.OtherStartItems();
        base.GC().Bus.Subscribe<CastableCastEvent>(new Action<CastableCastEvent>(this.OnCastableCast));
    }

    protected override void OtherOnDestroyItems()
    {
        base.OtherOnDestroyItems();
        base.GC().Bus.Unsubscribe<CastableCastEvent>(new Action<CastableCastEvent>(this.OnCastableCast));
    }

    public override void OnTurnEnded(TurnEndedEvent gameEvent)
    {
        this.spellsCastThisTurn = 0;
    }

    private void OnCastableCast(CastableCastEvent gameEvent)
    {
        if (gameEvent.card is Spell && gameEvent.card.controllingPlayer == this.thisCard().controllingPlayer && this.thisCard().controllingPlayer == base.GC().GetCurrentPlayer())
        {
            base.GC().StackTrigger(this);
        }
    }

    private int spellsCastThisTurn;

    public int armorToAdd = 1;

    public CardEffect effectToApply;

    public int cardsToDraw = 2;
}
