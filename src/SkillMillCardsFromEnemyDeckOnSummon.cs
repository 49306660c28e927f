/*
 * On every creature-summoned event it receives, whoever summoned, it stacks a trigger that
 * discards cardsToMill cards from the opponent's deck.
 */
using UnityEngine;

public class SkillMillCardsFromEnemyDeckOnSummon : Ability 
{
	public int cardsToMill;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		for (int x = 0; x < cardsToMill; x++) {
			thisCard ().controllingPlayer.GetOpponent ().DiscardACardFromDeck ();
		}
	}

	public override void OnCreatureSummoned (CreatureSummonedEvent gameEvent)
	{
		GC ().StackTrigger (this);
	}
}
