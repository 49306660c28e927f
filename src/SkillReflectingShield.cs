/*
 * Equips a fresh non-collectible weapon made from weaponTemplate and puts a card made from
 * cardTemplate into the controller's hand. CanTargetCard accepts only the own hero, and only while
 * no weapon is equipped or the equipped one comes from a different template, so the same weapon
 * cannot be re-equipped.
 */
using UnityEngine;

public class SkillReflectingShield : Ability 
{
	public Weapon weaponTemplate;
	public Card cardTemplate;

	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		Card spawnedCard = thisCard ().controllingPlayer.CreateCardFromTemplate (weaponTemplate);
		spawnedCard.collectible = false;
		thisCard ().controllingPlayer.EquipWeapon ((Weapon)spawnedCard);
		Card spawnedCard2 = thisCard ().controllingPlayer.CreateCardFromTemplate (cardTemplate);
		thisCard ().controllingPlayer.ReturnCardToHand (spawnedCard2);
	}

	public override bool CanTargetCard (Card targetCard)
	{
		if (targetCard == thisCard().controllingPlayer.GetHero()
		    && (thisCard ().controllingPlayer.currentWeapon == null
		    || thisCard ().controllingPlayer.currentWeapon.originalTemplate != weaponTemplate)) {
			return true;
		}
		return false;
	}
}
