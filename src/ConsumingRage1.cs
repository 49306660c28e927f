/*
 * Lowers the life of the controller's hero, every opposing creature and the opponent's hero by
 * lifeLost by setting life directly.
 */
using UnityEngine;

public class ConsumingRage1 : Ability
{
	public int lifeLost;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		thisCard ().controllingPlayer.GetHero ().SetCurrentLife(thisCard ().controllingPlayer.GetHero ().GetCurrentLife() - lifeLost);
		// ToArray takes a snapshot, so changes to cardsInPlay during the loop do not break the
		// iteration.
		foreach (Card c in thisCard().controllingPlayer.GetOpponent().cardsInPlay.ToArray()) {
			((Creature)c).SetCurrentLife(((Creature)c).GetCurrentLife() - lifeLost);
		}
		thisCard().controllingPlayer.GetOpponent().GetHero().SetCurrentLife(thisCard().controllingPlayer.GetOpponent().GetHero().GetCurrentLife() - lifeLost);
	}
}
