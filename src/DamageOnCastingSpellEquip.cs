/*
 * Subscribes to spell casts on start and unsubscribes on destroy. Whenever the controller casts a
 * Spell while this card is their equipped weapon, a trigger is queued that damages the opponent's
 * hero, whatever target is passed in.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

[ES3Serializable]
public class DamageOnCastingSpellEquip : Damage
{
    protected override void OtherStartItems()
    {
	    base.OtherStartItems();
	    GC().Bus.Subscribe<CastableCastEvent>(OnCardCast);
    }

    protected override void OtherOnDestroyItems()
    {
	    base.OtherOnDestroyItems();
	    // Pairs the subscription in OtherStartItems so a destroyed card no longer reacts to casts.
	    GC().Bus.Unsubscribe<CastableCastEvent>(OnCardCast);
    }

    public override List<Card> CalculateTargets(Character target)
    {
	    List<Card> newTargets = new List<Card>();
	    newTargets.Add(thisCard().controllingPlayer.GetOpponent().GetHero());
	    return newTargets;
    }

    public void OnCardCast(CastableCastEvent gameEvent)
    {
	    if (gameEvent.card is Spell && gameEvent.card.controllingPlayer == thisCard().controllingPlayer && thisCard() == thisCard().controllingPlayer.currentWeapon)
	    {
		    GC().StackTrigger(this);
	    }
    }
}
