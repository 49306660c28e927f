/*
 * Has the controller cast this very card with no target.
 */
using UnityEngine;

public class AutoCastCard : Ability
{
	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		thisCard().controllingPlayer.CastCard(thisCard (), null, false);
	}
}
