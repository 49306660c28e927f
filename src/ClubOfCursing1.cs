/*
 * Queues itself when, outside a counterattack, its controller's hero hits the opponent's hero
 * while this weapon is equipped and the opponent's hero has no armor. Resolving copies one random
 * curse template into a card for the opponent and puts it in their hand.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubOfCursing1 : Ability
{
	public List<Card> curseCardTemplates = new List<Card> ();

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		Card card = curseCardTemplates [Random.Range (0, curseCardTemplates.Count)];
		Card createdCard = thisCard ().controllingPlayer.GetOpponent().CreateCardFromTemplate (card);
		thisCard ().controllingPlayer.GetOpponent().ReturnCardToHand (createdCard);
	}

	public override void OnCharacterDamaged (CharacterDamagedEvent gameEvent)
	{
		if (!gameEvent.isCounterAttack) {
			if (gameEvent.attackerCard == thisCard().controllingPlayer.GetHero() && gameEvent.defenderCard == thisCard().controllingPlayer.GetOpponent().GetHero()) {
				if (((Weapon)thisCard()).IsEquipped() && thisCard().controllingPlayer.GetOpponent().GetHero().GetCurrentArmor() == 0) {
					GC().StackTrigger(this);
				}
			}
		}
	}
}
