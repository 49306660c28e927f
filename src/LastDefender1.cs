/// <summary>
/// Adds armorToAdd armor to the controller's hero; targetCard is not used.
/// </summary>
public class LastDefender1 : Ability
{
	public int armorToAdd;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		thisCard().controllingPlayer.GetHero().AddArmor(thisCard(), armorToAdd);
	}
}
