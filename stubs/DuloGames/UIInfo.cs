// Stand-in for DuloGames UI's item and spell info classes and slot cooldown component, named by the
// slot interfaces in src/DuloGames; the game reads nothing from them.
using System;
using UnityEngine;

namespace DuloGames.UI
{
    [Serializable]
    public class UIItemInfo
    {
    }

    [Serializable]
    public class UISpellInfo
    {
    }

    public class UISlotCooldown : MonoBehaviour
    {
    }
}
