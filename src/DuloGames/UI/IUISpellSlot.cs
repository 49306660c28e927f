/*
 * Contract for spell slots: read spell info, assign returning a bool, or clear.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DuloGames.UI
{
	public interface IUISpellSlot
	{
		UISpellInfo GetSpellInfo();
		bool Assign (UISpellInfo spellInfo);
		void Unassign ();
	}
}
