/// <summary>
/// Removes one effect flagged aiHintOffensive from a targeted in-play character. Only characters
/// carrying such an effect can be targeted.
/// </summary>
public class MinorRestoration : Ability
{
	public override bool CanTargetCard(Card targetCard)
	{
		if (targetCard is Character)
		{
			// Returns true on the first flagged effect found; the scan direction does not change
			// the answer here.
			for (int index = ((Character)targetCard).currentEffects.Count - 1; index >= 0; index--)
			{
				if (((Character)targetCard).currentEffects[index].aiHintOffensive)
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
			// Walks from the end of the list and removes only the first flagged effect it meets.
			// With two offensive effects, the one later in the list goes and the earlier one
			// stays.
			for (int index = ((Character)targetCard).currentEffects.Count - 1; index >= 0; index--)
			{
				if (((Character)targetCard).currentEffects[index].aiHintOffensive)
				{
					((Character)targetCard).RemoveCardEffect(((Character)targetCard).currentEffects[index]);
					break;
				}
			}
		}
	}

	public override Character AIFindTarget()
	{
		// The controller's hero is checked first, then each friendly card in play. The first one
		// carrying an offensive effect is returned, and null if none do.
		if (thisCard().controllingPlayer.GetHero().currentEffects.Count > 0)
		{
			Character hero = thisCard().controllingPlayer.GetHero();
			for (int index = hero.currentEffects.Count - 1; index >= 0; index--)
			{
				if (hero.currentEffects[index].aiHintOffensive && CanTargetCard(hero))
				{
					return hero;
				}
			}
		}
		// Each card the controller has in play is cast to Character.
		foreach (Character cardInPlay in thisCard().controllingPlayer.cardsInPlay)
		{
			for (int index = cardInPlay.currentEffects.Count - 1; index >= 0; index--)
			{
				if (cardInPlay.currentEffects[index].aiHintOffensive && CanTargetCard(cardInPlay))
				{
					return cardInPlay;
				}
			}
		}
		return null;
	}
}
