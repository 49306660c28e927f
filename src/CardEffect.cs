/*
 * A card effect that counts down at the start of its creating player's turns. Each tick publishes
 * CardStatusChangedEvent so card views redraw. At zero it removes itself from a Character card.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class CardEffect : Ability
{
	public int initialDuration;
	public int currentDuration;
	public Card originatingCard; //card causing the effect
	public Player playerTurnEffectCreated;
	public CardEffect templateEffect;

	protected override void OtherStartItems()
	{
		base.OtherStartItems();
		GC().Bus.Subscribe<BeforeTurnStartedEvent>(ReduceDuration);
	}

	protected override void OtherOnDestroyItems()
	{
		base.OtherOnDestroyItems();
		GC().Bus.Unsubscribe<BeforeTurnStartedEvent>(ReduceDuration);
	}

	public override List<Card> CalculateTargets(Character target)
	{
		List<Card> targets = new List<Card>();
		if (target != null)
		{
			// The given target, if any, comes first; the effect's own card is always added last.
			targets.Add(target);
		}
		targets.Add(thisCard());
		return targets;
	}

	protected virtual void ReduceDuration(BeforeTurnStartedEvent gameEvent)
	{
		// Only durations above 0 tick, so an effect starting at 0 never expires here. A duration
		// of 2 ends after two such turn starts.
		if (playerTurnEffectCreated == gameEvent.currentPlayer && currentDuration > 0)
		{
			currentDuration--;
			GC().Bus.Publish<CardStatusChangedEvent>(new CardStatusChangedEvent(thisCard()));
			if (currentDuration == 0)
			{
				//remove card effect
				if (thisCard() is Character)
					thisCard().RemoveCardEffect(this);
			}
		}
	}

	public override string GetDescription()
	{
		var descriptionContent = MS().GetLocalizedString(templateEffect.gameObject.name + "EffectDescription", base.GetDescription());
		if (currentDuration > 0)
			descriptionContent += " " + currentDuration + " turn(s)";
		return descriptionContent;
	}
}
