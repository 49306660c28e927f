public class MinorRestoration : Ability
{
	/// <summary>
	/// Only characters carrying at least one effect flagged aiHintOffensive are valid targets.
	/// </summary>
	public override bool CanTargetCard(Card targetCard)
	{
		if (targetCard is Character)
		{
			for (int num = ((Character)targetCard).currentEffects.Count - 1; num >= 0; num--)
			{
				if (((Character)targetCard).currentEffects[num].aiHintOffensive)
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
			// Scans from the end, so the last offensive effect in the list is removed; the break
			// keeps it to one per cast.
			for (int num = ((Character)targetCard).currentEffects.Count - 1; num >= 0; num--)
			{
				if (((Character)targetCard).currentEffects[num].aiHintOffensive)
				{
					((Character)targetCard).RemoveCardEffect(((Character)targetCard).currentEffects[num]);
					break;
				}
			}
		}
	}

	/// <summary>
	/// The AI prefers its own hero, then its own creatures in play order; null when none carries an
	/// offensive effect.
	/// </summary>
	public override Character AIFindTarget()
	{
		if (thisCard().controllingPlayer.GetHero().currentEffects.Count > 0)
		{
			Character hero = thisCard().controllingPlayer.GetHero();
			for (int num = hero.currentEffects.Count - 1; num >= 0; num--)
			{
				if (hero.currentEffects[num].aiHintOffensive && CanTargetCard(hero))
				{
					return hero;
				}
			}
		}
		foreach (Character cardInPlay in thisCard().controllingPlayer.cardsInPlay)
		{
			for (int num2 = cardInPlay.currentEffects.Count - 1; num2 >= 0; num2--)
			{
				if (cardInPlay.currentEffects[num2].aiHintOffensive && CanTargetCard(cardInPlay))
				{
					return cardInPlay;
				}
			}
		}
		return null;
	}
}
