/*
 * Serializable equipment slot kinds; None is zero, the default, and weapons split into main and
 * off hand.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace DuloGames.UI
{
	[Serializable]
	public enum UIEquipmentType
	{
		None,
		Weapon_MainHand,
		Weapon_OffHand,
		Head,
		Necklace,
		Shoulders,
		Chest,
		Back,
		Bracers,
		Gloves,
		Belt,
		Pants,
		Boots,
		Finger,
		Trinket
	}
}
