public class MemorySpirit1 : Ability
{
	public Card holySymbolTemplate;

	public int cardsToDraw;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		foreach (Card item in thisCard().controllingPlayer.sigilsInPlay)
		{
			// One matching sigil is enough; the break stops further matches from drawing again.
			if (((Sigil)item).originalTemplate == holySymbolTemplate)
			{
				for (int i = 0; i < cardsToDraw; i++)
				{
					thisCard().controllingPlayer.DrawACard();
				}
				break;
			}
		}
	}
}
