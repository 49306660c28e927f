using System.Collections.Generic;

public class LightningGale1 : Ability
{
	public CardEffect cardEffectTemplate;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		List<Card> list = new List<Card>();
		list.AddRange(thisCard().controllingPlayer.GetOpponent().cardsInPlay);
		// Randomly drops opposing creatures until at most 3 remain; with 3 or fewer, all are
		// affected.
		while (list.Count > 3)
		{
			list.RemoveAt(UnityEngine.Random.Range(0, list.Count));
		}
		Card[] array = list.ToArray();
		foreach (Card card in array)
		{
			((Creature)card).ApplyCardEffect(cardEffectTemplate, this);
		}
	}
}
