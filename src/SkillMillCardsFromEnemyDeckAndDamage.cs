/*
 * Mills cardsToMill cards from the opponent's deck and deals damageAmount after each one while the
 * target stays in play; 3 mills at 2 damage deal up to 6.
 */
using UnityEngine;

public class SkillMillCardsFromEnemyDeckAndDamage : Damage 
{
	public int cardsToMill;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		for (int x = 0; x < cardsToMill; x++) {
			thisCard ().controllingPlayer.GetOpponent ().DiscardACardFromDeck ();
			if (((Character)targetCard).IsInPlay ()) {
				((Character)targetCard).TakeDamageFrom (thisCard (), damageAmount, damageType);
			}
		}
	}
}
