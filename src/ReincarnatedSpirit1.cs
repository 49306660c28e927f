/*
 * Scans a snapshot of the controller's sigils for the first one built from holySymbolTemplate with
 * at least turnsThreshold turns remaining. It discards that sigil, casts this card as a creature
 * and returns, so at most one sigil is used.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class ReincarnatedSpirit1 : Ability
{
	public Card holySymbolTemplate;
	public int turnsThreshold = 3;
	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{		
		foreach(Sigil sigil in thisCard().controllingPlayer.sigilsInPlay.ToArray())
		{
			if(sigil.originalTemplate == holySymbolTemplate && sigil.GetTurnsRemaining() >= turnsThreshold)
			{
				sigil.controllingPlayer.DiscardCard(sigil);
				sigil.controllingPlayer.CastCard((Creature)thisCard());
				return;
			}
		}
	}
}
