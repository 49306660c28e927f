using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopMenu : BaseGameSystem
{
	#region Public Serializable Fields

	// The panel that holds the cards to purchase.
	public Transform cardHolderPanel;

	// The expanded card.
	public CardCanvas expandedCard;

	// The presiding shop.
	public ShopDefinition shop;

	// The selected card.
	public Card selectedCard;

	// The texts that the shopkeeper will say.
	public Text shopKeeperSpeechText;

	// The button to enact a purchase
	public Button buyButton;

	// The text to display how much gold you have.
	public Text goldRemainingText;

	#endregion

	#region Semi-Private Methods

	private void Awake()
	{
		// Subscribe to Events
		GC().Bus.Subscribe<PlayerClickedOnCardEvent>(OnCardClicked);
		GC().Bus.Subscribe<PlayerReachedShopEvent>(OnPlayerReachedShop);
	}

	#endregion

	#region Public Methods

	// Activate the shop menu.
	public void ShowMenu(ShopDefinition shopToDisplay)
	{
		gameObject.SetActive(true);
		shop = shopToDisplay;
		HideExpandedCard();
		// The object is activated first because a coroutine cannot start on an inactive
		// GameObject.
		StartCoroutine(LateRenderCards());
		shopKeeperSpeechText.transform.parent.gameObject.SetActive(true);
		// The speech bubble starts transparent and fades in over 0.3 s after a 0.7 s delay. It
		// fades out over 0.7 s from 3 s, so it is fully shown from 1.0 s to 3 s.
		shopKeeperSpeechText.transform.parent.GetComponent<CanvasGroup>().alpha = 0;
		LeanTween.alphaCanvas(shopKeeperSpeechText.transform.parent.GetComponent<CanvasGroup>(), 1, 0.3f).setDelay(0.7f);
		LeanTween.alphaCanvas(shopKeeperSpeechText.transform.parent.GetComponent<CanvasGroup>(), 0, 0.7f).setDelay(3);
		// Spaces become underscores so the shop ID forms one analytics event name.
		AC().LogEvent("open_shop_" + shop.shopUniqueID.Replace(" ", "_"));
	}

	public void HideMenu()
	{
		gameObject.SetActive(false);
	}

	#endregion

	#region Events

	// When a card is clicked, show it expanded in the menu.
	private void OnCardClicked(PlayerClickedOnCardEvent gameEvent)
	{
		// First check if the menu is open.
		if (gameObject.activeInHierarchy)
		{
			// Then check if the clicked card was already being shown...
			if (expandedCard.gameObject.activeInHierarchy && expandedCard.cardRepresented == gameEvent.card && gameEvent.cardCanvas == expandedCard)
			{
				// If so, hide it.
				HideExpandedCard();

				// Clicking the expanded card itself hides it. Clicking the card's tile in the grid
				// shows it again.
				return;
			}

			selectedCard = gameEvent.card;
			CardCanvas[] cardsOnDisplay = cardHolderPanel.GetComponentsInChildren<CardCanvas>();
			foreach (CardCanvas card in cardsOnDisplay)
			{
				// Only the tile showing the selected card keeps its highlight.
				card.sourceHighlightEffect.SetActive(card.cardRepresented == selectedCard);
				RenderButtons();
			}

			// Otherwise, show the selected card.
			ShowExpandedCard(gameEvent.card);
		}
	}

	#endregion

	#region Card Viewing

	// Show an expanded version of the card the player wants to view.
	public void ShowExpandedCard(Card card)
	{
		expandedCard.RenderMenuCard(card);
		expandedCard.gameObject.SetActive(true);
		expandedCard.transform.localScale = Vector3.zero;
		// The scale starts at zero and grows to 4x over 0.15 s. The grow is skipped while a tween
		// is already running on the card.
		if (!LeanTween.isTweening(expandedCard.gameObject))
		{
			LeanTween.scale(expandedCard.gameObject, Vector3.one * 4f, 0.15f).setEaseOutSine();
		}
		expandedCard.transform.Find("GoldImage/Text").GetComponent<Text>().text = shop.GetGoldCostOfCard(card).ToString();
	}

	// No longer show the expanded card in the menu.
	public void HideExpandedCard()
	{
		LeanTween.cancel(expandedCard.gameObject);
		expandedCard.gameObject.SetActive(false);
	}

	#endregion

	#region Rendering

	/// <summary>
	/// Waits one frame and then until the end of the frame before rendering, so the layout has
	/// settled before the panel width is read.
	/// </summary>
	private IEnumerator LateRenderCards()
	{
		yield return null;
		yield return new WaitForEndOfFrame();
		RenderCards();
	}


	// Show all of the cards still on sale.
	private void RenderCards()
	{
		selectedCard = null;
		goldRemainingText.text = MS().heroMenu.GetCurrentGold().ToString();
		RenderButtons();

		// The panel needs at least six children, each with three children. Children 0 and 1 show a
		// card and its price, and child 2 is the empty placeholder.
		for (int i = 0; i < 6; i++)
		{
			if (shop.GetCardsNotYetPurchased().Count > i)
			{
				Card card = shop.GetCardsNotYetPurchased()[i];

				Transform cardPoint = cardHolderPanel.GetChild(i);
				cardPoint.GetChild(0).gameObject.SetActive(true);
				cardPoint.GetChild(1).gameObject.SetActive(true);
				cardPoint.GetChild(2).gameObject.SetActive(false);
				cardPoint.GetComponentInChildren<CardCanvas>().RenderMenuCard(card);
				cardPoint.Find("Image/Text").GetComponent<Text>().text = shop.GetGoldCostOfCard(card).ToString();
			}
			else
			{
				Transform cardPoint = cardHolderPanel.GetChild(i);
				cardPoint.GetChild(0).gameObject.SetActive(false);
				cardPoint.GetChild(1).gameObject.SetActive(false);
				cardPoint.GetChild(2).gameObject.SetActive(true);
			}
		}

		// Horizontal spacing grows with the panel width and is 90 at a width of 480. For example,
		// a width of 720 gives 90 + 0.24 × 240 = 147.6.
		cardHolderPanel.GetComponent<GridLayoutGroup>().spacing = new Vector2(90 + 0.24f * (cardHolderPanel.GetComponent<RectTransform>().rect.width - 480), cardHolderPanel.GetComponent<GridLayoutGroup>().spacing.y);
	}

	private void RenderButtons()
	{
		// Buying is allowed only when a card is selected and it costs no more than the current
		// gold. Exactly enough gold is allowed.
		buyButton.interactable = selectedCard != null && !(shop.GetGoldCostOfCard(selectedCard) > MS().heroMenu.GetCurrentGold());
	}

	#endregion

	#region Used by buttons

	// Buy the card.
	public void BuySelectedCard()
	{
		List<Card> cards = new List<Card>();
		cards.Add(selectedCard);
		MS().heroMenu.AddCards(cards, false);

		MS().heroMenu.AddGold(-shop.GetGoldCostOfCard(selectedCard));

		shop.CardPurchased(selectedCard);

		// The card is kept in a local because RenderCards sets selectedCard to null before the
		// analytics event is logged.
		Card card = selectedCard;
		string message = selectedCard.GetCardName() + " " + MS().GetLocalizedString("has been placed in your inventory.");
		GC().Bus.Publish(new NotificationShownEvent(message));
		// Re-rendering drops the bought card from the grid and refreshes the gold text.
		RenderCards();
		HideExpandedCard();
		AC().LogEvent("buy_card_" + shop.shopUniqueID + "_" + card.uniqueID);
	}

	#endregion

	// Show the shop menu when the player reaches a shop.
	private void OnPlayerReachedShop(PlayerReachedShopEvent gameEvent)
	{
		ShowMenu(gameEvent.shop);
	}
}
