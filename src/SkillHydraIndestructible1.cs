/*
 * When the controller's hero is damaged to zero life or below, every hydra head in play loses
 * lifeToLose life. The hero's life is then reset to that of the healthiest remaining head. Heads
 * are recognized by their original template being in hydraHeadTemplates.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillHydraIndestructible1 : Ability 
{
	public List<Card> hydraHeadTemplates;
	public int lifeToLose;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		Card[] cardsInPlay = thisCard ().controllingPlayer.cardsInPlay.ToArray ();
		int mostLife = 0;
		foreach (Creature creature in cardsInPlay) {
			if (hydraHeadTemplates.Contains (creature.originalTemplate)) {
				if (GC ().gameMode == GameMode.Roguelike) {
					// In Roguelike mode the loss grows by one per completed season: lifeToLose 2,
					// 3 seasons and a head at 10 life leave it at 5.
					creature.SetCurrentLife (creature.GetCurrentLife () - lifeToLose - MS ().rogueLikeMenu.rogueLikeMap.seasonsCompleted);
				} else {
					creature.SetCurrentLife (creature.GetCurrentLife () - lifeToLose);
				}
			}
		}
		//Set the hero's life to be the same as it's highest summon
		mostLife = 0;
		// The board is read again after the losses, and only heads above 0 life can raise
		// mostLife.
		foreach (Creature creature in thisCard ().controllingPlayer.cardsInPlay.ToArray ()) {
			if (hydraHeadTemplates.Contains (creature.originalTemplate) && creature.GetCurrentLife () > mostLife) {
				mostLife = creature.GetCurrentLife ();
			}
		}
		// If no head has life left, mostLife stays 0 and the hero keeps its damaged life.
		if (mostLife > 0) {
			thisCard ().controllingPlayer.GetHero ().SetCurrentLife (mostLife);
		}
	}

	public override void OnCharacterDamaged (CharacterDamagedEvent gameEvent)
	{
		if (gameEvent.defenderCard == thisCard ().controllingPlayer.GetHero () && thisCard ().controllingPlayer.GetHero ().GetCurrentLife () <= 0) {
			GC ().StackTrigger (this);
		}
	}
}
