/*
 * Pairs a list of input cards with the one card that crafting produces.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class CraftingRecipe : BaseGameSystem
{
    public List<Card> cardsIn = new List<Card>();
    public Card cardOut;
}
