/*
 * Removes effects that came from spells or artifacts from a character. CanTargetCard allows only
 * characters that carry at least one such effect. The AI picks the first offensive-hinted effect
 * of that kind, checking its own hero first and then its creatures.
 */
using UnityEngine;

public class Dispel : Ability {

	public override bool CanTargetCard(Card targetCard)
	{
		if (targetCard is Character)
		{
			// One qualifying effect is enough. Non-characters and characters without one are
			// rejected.
			foreach (CardEffect cardEffect in targetCard.currentEffects)
			{
				if (cardEffect.originatingCard is Spell || cardEffect.originatingCard is Artifact)
				{
					return true;
				}
			}
		}
		return false;
	}

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character && ((Character)targetCard).IsInPlay())
		{
			// A snapshot is iterated because effects are removed during the loop. Effects from any
			// other source are kept.
			foreach (CardEffect cardEffect in targetCard.currentEffects.ToArray())
			{
				if (cardEffect.originatingCard is Spell || cardEffect.originatingCard is Artifact)
				{
					((Character)targetCard).RemoveCardEffect(cardEffect);
				}
			}
		}
	}

	public override Character AIFindTarget()
	{
		// The hero is checked before creatures. Each list is walked from its last effect back to
		// its first.
		if (thisCard().controllingPlayer.GetHero().currentEffects.Count > 0)
		{
			Character hero = thisCard().controllingPlayer.GetHero();
			for (int i = hero.currentEffects.Count - 1; i >= 0; i--)
			{
				if (hero.currentEffects[i].originatingCard is Spell || hero.currentEffects[i].originatingCard is Artifact)
				{
					// Only effects flagged aiHintOffensive are chosen, so the AI dispels harmful
					// effects on its own side.
					if (hero.currentEffects[i].aiHintOffensive && CanTargetCard(hero))
					{
						return hero;
					}
				}
			}
		}
		foreach (Character creature in thisCard().controllingPlayer.cardsInPlay)
		{
			for (int i = creature.currentEffects.Count - 1; i >= 0; i--)
			{
				if (creature.currentEffects[i].originatingCard is Spell || creature.currentEffects[i].originatingCard is Artifact)
				{
					if (creature.currentEffects[i].aiHintOffensive && CanTargetCard(creature))
					{
						return creature;
					}
				}
			}
		}
		// Returns null when no own character carries such an effect.
		return null;
	}
}
