/*
 * A castable card that also cannot be cast while the controlling player's hero has any Silenced
 * effect.
 */
using UnityEngine;

public class Spell : Castable
{
	public override bool CanBeCastThisTurn()
	{
		//Inherit castable behaviour
		if (!base.CanBeCastThisTurn())
		{
			return false;
		}

		//Check silenced
		if (controllingPlayer.GetHero().GetEffectsOfType<Silenced>().Count > 0)
		{
			return false;
		}

		return true;
	}
}
