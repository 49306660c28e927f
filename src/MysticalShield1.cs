/*
 * Ties a card effect on the controller's hero to this spell's stay in the delay zone. Entering or
 * leaving that zone, as reported on the event bus, stacks this ability. On resolution it checks
 * whether the spell is the player's delayed card, and then either applies the effect or removes
 * every effect this card has put on the hero.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class MysticalShield1 : SpellWithDelayedAbilityOnly
{
	public CardEffect cardEffectToApply;
	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		Spell spell = (Spell)this.thisCard();
		if(spell == spell.controllingPlayer.delayedCard)
		{
			// Applying only when no effect from this card is present keeps repeated triggers from
			// stacking the effect.
			if(spell.controllingPlayer.GetHero().GetEffectsFromCard(thisCard()).Count == 0)
			{
				spell.controllingPlayer.GetHero().ApplyCardEffect(cardEffectToApply, this);
			}
		}
		else
		{
			foreach(CardEffect effect in spell.controllingPlayer.GetHero().GetEffectsFromCard(thisCard()))
			{
				spell.controllingPlayer.GetHero().RemoveCardEffect(effect);
			}
		}
	}

    protected override void OtherStartItems()
    {
        base.OtherStartItems();
        // These subscriptions are paired with the unsubscriptions in OtherOnDestroyItems, so the
        // handlers are detached when this object is destroyed.
        GC().Bus.Subscribe<CardPutIntoDelayZoneEvent>(OnPutIntoDelay);
        GC().Bus.Subscribe<CardRemovedFromDelayZoneEvent>(OnRemovedFromDelay);
    }

    protected override void OtherOnDestroyItems()
    {
        base.OtherOnDestroyItems();
        GC().Bus.Unsubscribe<CardPutIntoDelayZoneEvent>(OnPutIntoDelay);
        GC().Bus.Unsubscribe<CardRemovedFromDelayZoneEvent>(OnRemovedFromDelay);
    }

    private void OnPutIntoDelay(CardPutIntoDelayZoneEvent gameEvent)
    {
        if(gameEvent.card == thisCard())
        {
            GC().StackTrigger(this);
        }
    }

    private void OnRemovedFromDelay(CardRemovedFromDelayZoneEvent gameEvent)
    {
        if(gameEvent.card == thisCard())
        {
            GC().StackTrigger(this);
        }
    }
}
