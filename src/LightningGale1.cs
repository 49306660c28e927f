/*
 * Applies cardEffectTemplate to at most three of the opponent's cards in play. When there are
 * more, random ones are dropped until three remain.
 */
using System.Collections.Generic;

public class LightningGale1 : Ability
{
	public CardEffect cardEffectTemplate;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		List<Card> targets = new List<Card>();
		targets.AddRange(thisCard().controllingPlayer.GetOpponent().cardsInPlay);
		// With five creatures, two are removed at random before any effect is applied.
		while (targets.Count > 3)
		{
			targets.RemoveAt(UnityEngine.Random.Range(0, targets.Count));
		}
		foreach (Card card in targets.ToArray())
		{
			((Creature)card).ApplyCardEffect(cardEffectTemplate, this);
		}
	}
}
