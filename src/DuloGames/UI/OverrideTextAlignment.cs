/*
 * Serializable text alignment override; No comes first, making it the default value.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DuloGames.UI
{
	[Serializable]
	public enum OverrideTextAlignment
	{
		No,
		Left,
		Center,
		Right,
	}
}
