/*
 * Adds armor to the controller's hero, then draws cardsToDraw cards one at a time; zero or a
 * negative count draws nothing.
 */
using UnityEngine;

public class ArmorAndDrawCards : Ability
{
	public int armorAmount;
	public int cardsToDraw;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		thisCard ().controllingPlayer.GetHero ().AddArmor (thisCard (), armorAmount);
		for (int i = 0; i < cardsToDraw; i++) {
			thisCard ().controllingPlayer.DrawACard ();
		}
	}
}
