/// <summary>
/// Restores healAmount life to a targeted in-play character. AIFindTarget picks the controller's
/// hero only when its current life is below maxLife, and otherwise returns null.
/// </summary>
public class Heal : Ability
{
	public int healAmount;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character && ((Character)targetCard).IsInPlay())
		{
			((Character)targetCard).RestoreLifeFrom(thisCard(), healAmount);
		}
	}

	public override Character AIFindTarget()
	{
		if (thisCard().controllingPlayer.GetHero().GetCurrentLife() < thisCard().controllingPlayer.GetHero().maxLife)
		{
			return thisCard().controllingPlayer.GetHero();
		}
		return null;
	}
}
