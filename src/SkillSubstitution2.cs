/*
 * When one of the controller's Ninja creatures is destroyed, a roll from 0 to 1 against
 * chanceToReturn decides whether it is queued and a trigger stacked. Each resolution takes the
 * oldest queued card, returns it to hand if it is still in the discard pile and drops it from the
 * queue either way.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillSubstitution2 : Ability 
{
	public float chanceToReturn = 0.5f;
	private List<Card> newTargetCards = new List<Card> ();

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (newTargetCards [0].controllingPlayer.cardsInDiscardPile.Contains(newTargetCards [0])) {
			newTargetCards [0].controllingPlayer.ReturnCardToHand (newTargetCards [0]);
		}
		newTargetCards.RemoveAt (0);
	}

	public override void OnCardDestroyed (CardDestroyedEvent gameEvent)
	{
		if (gameEvent.card.controllingPlayer == thisCard ().controllingPlayer 
			&& gameEvent.card is Creature && gameEvent.card.hasTag(CardTag.Ninja) 
		    && Random.Range (0f, 1f) <= chanceToReturn) {
			newTargetCards.Add (gameEvent.card);
			GC ().StackTrigger (this);
		}
	}
}
