/*
 * Damages each creature the opponent controls with the inherited damageAmount and damageType.
 * Creatures carrying a Flying effect take double, so 3 becomes 6.
 */
using UnityEngine;

public class GravityCrush1 : Damage
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		foreach (Creature creature in thisCard().controllingPlayer.GetOpponent().cardsInPlay.ToArray())
		{
			if (creature.GetEffectsOfType<Flying>().Count > 0)
			{
				creature.TakeDamageFrom(thisCard(), damageAmount * 2, damageType);
			}
			else
			{
				creature.TakeDamageFrom(thisCard(), damageAmount, damageType);
			}
		}
	}
}
