/*
 * Every creature summon first sets armorAmount to twice the opponent's board count, then defers to
 * the base handler; resolving adds that armor, so three opposing cards give 6.
 */
using UnityEngine;

public class BlackKnight1 : Ability
{
	private int armorAmount;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		thisCard ().controllingPlayer.GetHero ().AddArmor (thisCard (), armorAmount);
	}

	public override void OnCreatureSummoned (CreatureSummonedEvent gameEvent)
	{
		armorAmount = thisCard ().controllingPlayer.GetOpponent ().cardsInPlay.Count * 2;
		base.OnCreatureSummoned (gameEvent);
	}
}
