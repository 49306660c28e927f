/*
 * Recasts every discard-pile card whose original template is a hydra head, first setting its mana
 * cost to 0. The loop walks a copy of the pile, so changes to the pile during the casts do not
 * affect it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillHydraRebirth1 : Ability 
{
	public List<Card> hydraHeadTemplates;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		Card[] cardsInDiscard = thisCard ().controllingPlayer.cardsInDiscardPile.ToArray ();
		foreach (Card card in cardsInDiscard) {
			if (hydraHeadTemplates.Contains (card.originalTemplate)) {
				card.SetModifiedManaCost (0);

				card.controllingPlayer.CastCard (card, null, true);
			}
		}
	}
}
