/// <summary>
/// Hits a targeted in-play character for the equipped weapon's attack in the weapon's damage type.
/// It then gives the controller's hero that much armor. CanTargetCard adds a weapon requirement, so
/// without a weapon it cannot be aimed.
/// </summary>
public class InfusedStrike1 : Damage
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character && ((Character)targetCard).IsInPlay() && thisCard().controllingPlayer.currentWeapon != null)
		{
			damageAmount = thisCard().controllingPlayer.currentWeapon.GetCurrentAttack();
			damageType = thisCard().controllingPlayer.currentWeapon.damageType;
			((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
			// A weapon with 3 attack means 3 damage dealt and 3 armor gained.
			thisCard().controllingPlayer.GetHero().AddArmor(thisCard(), damageAmount);
		}
	}

	public override bool CanTargetCard(Card targetCard)
	{
		return base.CanTargetCard(targetCard) && thisCard().controllingPlayer.currentWeapon != null;
	}
}
