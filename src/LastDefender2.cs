/// <summary>
/// Removes armorToRemove armor from the controller's hero; targetCard is not used.
/// </summary>
public class LastDefender2 : Ability
{
	public int armorToRemove;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		thisCard().controllingPlayer.GetHero().RemoveArmor(thisCard(), armorToRemove);
	}
}
