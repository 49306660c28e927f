/*
 * Halves or doubles incoming damage depending on whether the controlling hero has armor. Type and
 * counter flags are ignored.
 */
using UnityEngine;

public class DamageReductionMagnetism : DamageReduction {

	public override int ModifiedDamageAmount(DamageType incomingDamageType, int damageAmount, Card sourceCard, bool isCounterAttack)
	{
		if(thisCard().controllingPlayer.GetHero().GetCurrentArmor() > 0)
		{
			if (sourceCard is Character)
			{
				// Halving rounds up: 5 becomes 3. Without armor the roles swap, and character
				// damage is doubled instead.
				return Mathf.Max(0, Mathf.CeilToInt(damageAmount/2f));
			}
			else
			{
				return damageAmount * 2;
			}
		}
		else
		{
			if (sourceCard is Character)
			{
				return damageAmount * 2;
			}
			else
			{
				return Mathf.Max(0, Mathf.CeilToInt(damageAmount/2f));
			}
		}
	}

}
