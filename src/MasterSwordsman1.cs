/*
 * Destroys the opponent's equipped weapon through the opponent's own DestroyCard. Does nothing
 * when the opponent has no weapon.
 */
using UnityEngine;

public class MasterSwordsman1 : Ability
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (thisCard().controllingPlayer.GetOpponent().currentWeapon)
		{
			thisCard().controllingPlayer.GetOpponent().DestroyCard(thisCard().controllingPlayer.GetOpponent().currentWeapon);
		}
	}
}
