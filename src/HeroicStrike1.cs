/// <summary>
/// Damages a targeted in-play character. With a weapon equipped, it first adds one attack and one
/// durability to the weapon, then deals the weapon's new attack in the weapon's damage type.
/// </summary>
public class HeroicStrike1 : Damage
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (targetCard is Character && ((Character)targetCard).IsInPlay())
		{
			if (thisCard().controllingPlayer.currentWeapon != null)
			{
				thisCard().controllingPlayer.currentWeapon.SetCurrentAttack(thisCard().controllingPlayer.currentWeapon.GetCurrentAttack() + 1);
				thisCard().controllingPlayer.currentWeapon.SetCurrentDurability(thisCard().controllingPlayer.currentWeapon.GetCurrentDurability() + 1);
				// Read after the +1, so a weapon with 3 attack makes this deal 4.
				damageAmount = thisCard().controllingPlayer.currentWeapon.GetCurrentAttack();
				damageType = thisCard().controllingPlayer.currentWeapon.damageType;
				((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
			}
			else
			{
				// Without a weapon it deals a fixed 1 Piercing damage. This overwrites the
				// inherited damageAmount and damageType.
				damageAmount = 1;
				damageType = DamageType.Piercing;
				((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
			}
		}
	}
}
