/*
 * Whenever any hero is healed, it stacks a trigger that makes that hero's opponent discard up to
 * cardsToDiscard cards from hand. The healed hero is kept in targetHero for both CalculateTargets
 * and AbilityFunction.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillMemoryLoss : Ability 
{
	public int cardsToDiscard = 1;
	private Hero targetHero;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		for (int x = 0; x < cardsToDiscard; x++) {
			// Checked on each pass, so an emptied hand ends the discards early; the first card in
			// hand is taken each time.
			if (targetHero.controllingPlayer.GetOpponent().cardsInHand.Count > 0) {
				targetHero.controllingPlayer.GetOpponent().DiscardCard(targetHero.controllingPlayer.GetOpponent().cardsInHand[0]);
			}
		}
	}

	public override List<Card> CalculateTargets (Character target = null)
	{
		List<Card> targets = new List<Card> ();
		targets.Add (targetHero);
		return targets;
	}

	public override void OnCharacterHealed (CharacterHealedEvent gameEvent)
	{
		if (gameEvent.targetCard is Hero) {
			targetHero = (Hero)gameEvent.targetCard;
			GC ().StackTrigger (this);
		}
	}
}
