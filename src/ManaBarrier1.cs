/// <summary>
/// Turns the controller's resources this turn into the same amount of hero armor, so 4 resources
/// give 4 armor. It applies effectTemplate to the hero, then sets those resources to zero.
/// </summary>
public class ManaBarrier1 : Ability
{
	public CardEffect effectTemplate;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		int resourcesThisTurn = thisCard().controllingPlayer.GetResourcesThisTurn();
		if (resourcesThisTurn > 0)
		{
			thisCard().controllingPlayer.GetHero().AddArmor(thisCard(), resourcesThisTurn);
		}
		// The effect is applied even when no armor was added.
		thisCard().controllingPlayer.GetHero().ApplyCardEffect(effectTemplate, this);
		thisCard().controllingPlayer.SetResourcesThisTurn(0);
	}
}
