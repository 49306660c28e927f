/// <summary>
/// Draws cardsToDraw cards if the controller has a sigil made from holySymbolTemplate in play. The
/// break means several matching sigils still draw only one batch.
/// </summary>
public class MemorySpirit1 : Ability
{
	public Card holySymbolTemplate;

	public int cardsToDraw;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		foreach (Card sigil in thisCard().controllingPlayer.sigilsInPlay)
		{
			if (((Sigil)sigil).originalTemplate == holySymbolTemplate)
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
