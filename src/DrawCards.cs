/*
 * Draws cardsToDraw cards for its controller; zero or less draws nothing.
 */
using UnityEngine;

public class DrawCards : Ability {
	public int cardsToDraw;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		for(int i=0; i<cardsToDraw; i++)
		{
			thisCard().controllingPlayer.DrawACard();
		}
	}
}
