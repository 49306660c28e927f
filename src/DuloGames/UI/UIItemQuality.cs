/*
 * Serializable item quality tiers with implicit values from Poor, zero, to Legendary, five.
 */
using System;

namespace DuloGames.UI
{
	[Serializable]
	public enum UIItemQuality
	{
		Poor,
		Common,
		Uncommon,
		Rare,
		Epic,
		Legendary
	}
}
