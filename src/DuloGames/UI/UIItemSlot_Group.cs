/*
 * Serializable slot group, either None, the zero default, or Inventory.
 */
using System;

namespace DuloGames.UI
{
	[Serializable]
	public enum UIItemSlot_Group
	{
		None,
		Inventory
	}
}
