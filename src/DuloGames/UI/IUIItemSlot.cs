/*
 * Contract for item slots: read item info, assign with a source object, or clear.
 */
using UnityEngine;

namespace DuloGames.UI
{
	public interface IUIItemSlot
	{
		UIItemInfo GetItemInfo();
		bool Assign (UIItemInfo itemInfo, UnityEngine.Object source);
		void Unassign ();
	}
}
