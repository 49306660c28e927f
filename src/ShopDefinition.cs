using System.Collections.Generic;
using UnityEngine;

public class ShopDefinition : BaseGameSystem
{
	#region Public Serializable Fields

	// How the shop is identified in the world.
	public string shopUniqueID;

	// A list of how the shopkeeper is identified.
	public List<string> shopNames;

	// How the shopkeeper looks.
	public Sprite shopKeeperSprite;

	// Ways that the shopkeeper can greet you.
	public List<string> shopKeeperPhrases;

	// A list of cards that the shop sells.
	public List<Card> cardsOnSale = new List<Card>();

	// A list of prices for the cards the shop sells.
	public List<int> pricesOfCards = new List<int>();

	#endregion

	#region Public Methods

	//Get the gold cost of a card on sale
	public int GetGoldCostOfCard(Card card)
	{
		// Prices are matched to cards by list position, so pricesOfCards must stay the same length
		// and order as cardsOnSale.
		if (cardsOnSale.Contains(card))
		{
			return pricesOfCards[cardsOnSale.IndexOf(card)];
		}
		else
		{
			// A card that is not on sale reports this fixed high cost instead of failing.
			return 99999;
		}
	}

	// Note the shop has sold the card.
	public void CardPurchased(Card card)
	{
		// The key is shop ID plus card ID, so the same card is tracked separately at each shop.
		// The game is saved straight after.
		SC().saveProgress.cardsPurchased.Add(shopUniqueID + card.uniqueID);
		SC().SaveGame();
	}

	#endregion

	#region Public Getters

	/// <summary>
	/// Returns the cards on sale whose shop-plus-card key is not saved yet, in cardsOnSale order.
	/// </summary>
	public List<Card> GetCardsNotYetPurchased()
	{
		List<Card> purchasables = new List<Card>();
		foreach (Card card in cardsOnSale)
		{
			if (!SC().saveProgress.cardsPurchased.Contains(shopUniqueID + card.uniqueID))
			{
				purchasables.Add(card);
			}
		}
		return purchasables;
	}

	#endregion
}
