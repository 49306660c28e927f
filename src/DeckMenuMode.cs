/*
 * Declares the deck menu's three modes, numbered explicitly from View at zero.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public enum DeckMenuMode
{
    View = 0,
    Upgrade = 1,
    AddCard = 2,
}
