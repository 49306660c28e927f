/*
 * Runs the deck-building menu. It keeps the owned cards, the current deck, up to three equipped
 * skills and three saved deck slots as card lists, and redraws from them a deck column, a skill
 * row and a paged grid of unused cards. Slot-click events, double taps on cards and drag-and-drop
 * between numbered areas all end in MoveCard. MoveCard changes the lists, publishes bus events,
 * redraws every list and saves hero progress. GetHeroDeck writes the current deck and hero stats
 * into the PreconDeck on the same GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DeckBuilderMenu : BaseGameSystem
{
	public CardSlotPanel cardSlotPrefab;
	public CardOnBoardCanvas cardOnBoardCanvasPrefab;
	public Transform deckListTransform;
	public Transform skillListTransform;
	public Transform displayListTransform;

	/// <summary>
	/// Filters for the unused-card grid. Start sets them all to true, and each toggle resets the
	/// grid to page 0.
	/// </summary>
	private bool showOtherCards;
	private bool showSkills;
	private bool showWeapons;

	public Image weaponButtonImage;
	public Image skillButtonImage;
	public Image otherButtonImage;
	public GameObject leftScrollCardsButton;
	public GameObject rightScrollCardsButton;

	/// <summary>
	/// A list can hold the same Card several times, one entry per copy, and GetCopiesOfCardInList
	/// counts the copies with ==.
	/// </summary>
	public List<Card> cardsOwned = new List<Card>();
	public List<Card> cardsInDeck = new List<Card>();
	public List<Card> skillsEquipped = new List<Card>();

	/// <summary>
	/// SaveDeck stores the deck cards followed by the skills in one mixed list, and LoadDeck splits
	/// it again by type.
	/// </summary>
	public List<Card> deck1 = new List<Card>();
	public List<Card> deck2 = new List<Card>();
	public List<Card> deck3 = new List<Card>();

	public List<Card> displayCards = new List<Card>();
	/// <summary>
	/// Zero-based page of the unused-card grid. DrawCardList pulls it back to the last page when
	/// the filtered list shrinks.
	/// </summary>
	public int pageNumber;
	/// <summary>
	/// DrawCardList recomputes this from the grid width, so 8 only holds until the first draw.
	/// </summary>
	public int maxCards = 8;
	/// <summary>
	/// Vector2.zero means no press position is being tracked, and Update then skips the distance
	/// check.
	/// </summary>
	private Vector2 initialTouchPos = Vector2.zero;
	/// <summary>
	/// Seconds left in which a second tap counts as a double tap. OnCardClicked arms it at 0.3.
	/// </summary>
	float tapTimer;

	public Text deckCardsText;

	Card cardBeingDragged;
	public GameObject cardBeingDraggedShadow;

	/// <summary>
	/// These are area numbers from DragEnterArea. From 2 onto 3 adds a non-skill to the deck, from
	/// 2 onto 1 equips a skill, and from 3 or 1 onto 2 removes the card.
	/// </summary>
	private int areaDraggedFrom;
	private int areaDraggedOver;

	public GameObject skillPlaceHolderImagePrefab;
	public GameObject skillTargetImage;
	public GameObject deckTargetImage;

	public Sprite normalDeckSprite;
	public Sprite emptyDeckSprite;

	public Image deck1Image;
	public Image deck2Image;
	public Image deck3Image;

	// Use this for initialization
	void Start()
	{
        GC().Bus.Subscribe<PlayerClickedCardSlotEvent>(OnSlotClicked);
        GC().Bus.Subscribe<PlayerClickedOnCardEvent>(OnCardClicked);
        showOtherCards = true;
        showSkills = true;
        showWeapons = true;
    }

    private void Update()
    {
        // Counts the double-tap window down by frame time until it reaches zero or below.
        if(tapTimer > 0)
        {
            tapTimer -= Time.deltaTime;
        }

        if (cardBeingDragged != null)
        {
            if(initialTouchPos != Vector2.zero)
            {
                // The threshold is a fifteenth of the screen height, so on a 1080-pixel screen
                // moving 72 pixels from the press point hides the expanded card.
                if (Vector2.Distance(initialTouchPos, Input.mousePosition) > Screen.height / 15f)
                {
                    if (MS().heroMenu.expandedCard.gameObject.activeInHierarchy)
                    {
                        MS().heroMenu.HideExpandedCard();
                    }
                }
            }
            // Keeps the drag shadow under the pointer in world space at a fixed z of -10.
            Vector3 pos = MS().menuCamera.ScreenToWorldPoint(Input.mousePosition);
            cardBeingDraggedShadow.transform.position = new Vector3(pos.x, pos.y, -10);

            // Releasing the primary button ends the drag wherever the pointer is, and
            // DraggingCardEnded decides from the recorded areas whether anything moves.
            if (Input.GetMouseButtonUp(0))
            {
                DraggingCardEnded(cardBeingDragged);
            }
        }
    }

    /// <summary>
    /// The deck and skill lists redraw at once, but the grid is deferred. ShowMenu also hides any
    /// drag visuals left from a drag that did not end.
    /// </summary>
    public void ShowMenu()
	{
        gameObject.SetActive(true);
		DrawDeckList();
		DrawSkillList();
		pageNumber = 0;
		StartCoroutine(LateDrawCardList());
        GC().Bus.Publish<DeckBuilderMenuOpenedEvent>(new DeckBuilderMenuOpenedEvent());

        cardBeingDraggedShadow.SetActive(false);
        skillTargetImage.SetActive(false);
        deckTargetImage.SetActive(false);
    }

	/// <summary>
	/// DrawCardList derives maxCards from the grid's rect width, so it runs only after waiting one
	/// frame and then to the end of the next frame after activation.
	/// </summary>
	IEnumerator LateDrawCardList()
	{
		yield return null;
		yield return new WaitForEndOfFrame();
		DrawCardList();
	}

	public void HideMenu()
	{
        gameObject.SetActive(false);
	}

	/// <summary>
	/// This fills and returns the PreconDeck component itself, so every call overwrites its
	/// starting cards, which are the deck cards without skills.
	/// </summary>
	public PreconDeck GetHeroDeck()
	{
		PreconDeck returnDeck = this.GetComponent<PreconDeck>();
		
		returnDeck.startingCards.Clear();
		returnDeck.startingCards.AddRange(cardsInDeck);

		returnDeck.hero.initialLife = MS().heroMenu.GetHeroHP();
		// Only index 0 of cardNames and sprites is written.
		returnDeck.hero.cardNames[0] = MS().heroMenu.GetHeroName();
		returnDeck.hero.sprites[0] = MS().heroMenu.avatarSprites[MS().heroMenu.GetAvatarImageInt()];
		returnDeck.hero.classLevels.Clear();
		// Adds one level per HeroClass name, casting index i to the enum value with that number.
		for (int i = 0; i < System.Enum.GetNames(typeof(HeroClass)).Length; i++)
		{
			returnDeck.hero.classLevels.Add(MS().heroMenu.GetLevelForClass((HeroClass)i));
		}
		return returnDeck;
	}

	private void DrawDeckList()
	{
		foreach (Transform child in deckListTransform) Destroy(child.gameObject);
		
		List<Card> uniqueCardList = new List<Card>();	
		// OrderBy is stable, so the second sort by mana keeps name order inside each cost. Costs 2
		// "Axe", 1 "Zap", 1 "Bolt" come out as Bolt, Zap, Axe.
		foreach(Card cardInDeck in cardsInDeck.OrderBy(x => x.GetCardName()).OrderBy(x => x.manaCost))
		{
			// Keeps one entry per distinct card, at the place of its first copy in the sorted
			// order.
			if (!uniqueCardList.Contains(cardInDeck))
			{
				uniqueCardList.Add(cardInDeck);
			}
		}

		foreach (Card cardInDeck in uniqueCardList)
		{
			GameObject newButton = Instantiate(cardSlotPrefab.gameObject, deckListTransform);
			newButton.GetComponent<CardSlotPanel>().RenderCard(cardInDeck, GetCopiesOfCardInList(cardInDeck, cardsInDeck));
		}
		
		// Height grows by 80 per row. For example, 12 distinct cards give 960.
		deckListTransform.GetComponent<RectTransform>().sizeDelta = new Vector2(deckListTransform.GetComponent<RectTransform>().sizeDelta.x, uniqueCardList.Count * 80);
		// Shows the total number of copies in the deck, not the count of distinct rows.
		deckCardsText.text = cardsInDeck.Count.ToString();

		DrawSavedDecks();
	}

	private void DrawSkillList()
	{
		foreach (Transform child in skillListTransform) Destroy(child.gameObject);

		foreach(Card skillCard in skillsEquipped)
		{
			GameObject newCard = Instantiate(cardOnBoardCanvasPrefab.gameObject, skillListTransform);
			newCard.GetComponent<CardOnBoardCanvas>().RenderMenuCard(skillCard);

			MS().heroMenu.SetLayersForAllChildren(newCard.transform, gameObject.layer);

			newCard.transform.localScale = Vector3.one * 1.4f;
		}
		// Pads the row to three entries with placeholders, so one equipped skill gives two
		// placeholders and three give none.
		for (int i = 0; i < 3 - skillsEquipped.Count; i++)
		{
			Instantiate(skillPlaceHolderImagePrefab, skillListTransform);
		}
	}

	/// <summary>
	/// Linear count with ==. An empty list gives 0.
	/// </summary>
	public int GetCopiesOfCardInList(Card cardToCheck, List<Card> cardList)
	{
		int copies = 0;
		for (int i = 0; i < cardList.Count; i++)
		{
			if (cardList[i] == cardToCheck)
			{
				copies++;
			}
		}
		return copies;
	}

	private void RenderLists()
	{
		DrawCardList();
		DrawDeckList();
		DrawSkillList();
	}

	/// <summary>
	/// A slot click always asks for removal, and events that arrive while the menu is inactive are
	/// ignored.
	/// </summary>
	void OnSlotClicked(PlayerClickedCardSlotEvent gameEvent)
	{
		if (gameObject.activeInHierarchy)
		{
			MoveCard(gameEvent.card, true);
		}
	}

	void DrawCardList()
	{
		// The grid has two rows of 162-unit columns. A width of 700 gives 4 columns, so maxCards
		// is 8.
		maxCards = Mathf.FloorToInt(displayListTransform.GetComponent<RectTransform>().rect.width/162) * 2;
		displayListTransform.GetComponent<GridLayoutGroup>().constraintCount = maxCards / 2;
		List<Card> unusedCards = new List<Card>();
		unusedCards.AddRange(cardsOwned);
		// List.Remove takes out one matching entry per deck or skill copy. Owning 3 copies with 2
		// in the deck leaves 1 unused.
		foreach (Card inDeck in cardsInDeck)
		{
			unusedCards.Remove(inDeck);
		}
		foreach (Card skillEquipped in skillsEquipped)
		{
			unusedCards.Remove(skillEquipped);
		}

		displayCards.Clear();
		// Each distinct card appears once in the grid, and its remaining copies show as "xN"
		// below.
		foreach (Card unusedCard in unusedCards.OrderBy(x => x.GetCardName()).OrderBy(x => x.manaCost))
		{
			if (unusedCard is Weapon)
			{
				if(showWeapons && !displayCards.Contains(unusedCard))
					displayCards.Add(unusedCard);
			}
			else if (unusedCard is Skill)
			{
				if(showSkills && !displayCards.Contains(unusedCard))
					displayCards.Add(unusedCard);
			}
			else
			{
				if(showOtherCards && !displayCards.Contains(unusedCard))
					displayCards.Add(unusedCard);
			}
		}

		// Pulls the page back to the last one that has cards. With 10 cards, 8 per page and page
		// 2, this gives floor(9/8) = 1, and an empty list gives 0.
		if(displayCards.Count <= pageNumber*maxCards)
		{
			pageNumber = Mathf.FloorToInt((float)Mathf.Max(0, displayCards.Count - 1) / (float)maxCards);
		}

		// The grid panels already exist under the transform and are reused. GetChild(i) below
		// needs at least maxCards of them.
		foreach (Transform child in displayListTransform)
			child.gameObject.SetActive(child.GetSiblingIndex() < maxCards);

		for (int i = 0; i < maxCards; i++)
		{
			Transform newCardPanel = displayListTransform.GetChild(i);
			// Children 0 and 1 show a card and child 2 shows the empty look, chosen by whether the
			// index points past the end of the page.
			newCardPanel.GetChild(0).gameObject.SetActive(displayCards.Count > pageNumber*maxCards+i);
			newCardPanel.GetChild(1).gameObject.SetActive(displayCards.Count > pageNumber*maxCards+i);
			newCardPanel.GetChild(2).gameObject.SetActive(displayCards.Count <= pageNumber * maxCards + i);

			if (newCardPanel.GetChild(0).gameObject.activeInHierarchy)
			{
				Card displayedCard = displayCards[pageNumber * maxCards + i];
				newCardPanel.GetComponentInChildren<CardCanvas>().RenderMenuCard(displayedCard);

				// Counts against unusedCards, so the number is the copies still free to add.
				newCardPanel.Find("Image/Text").GetComponent<Text>().text = "x" + GetCopiesOfCardInList(displayedCard, unusedCards);
			}
		}
		// Both scroll buttons appear only when the cards fill more than one page.
		leftScrollCardsButton.SetActive(displayCards.Count > maxCards);
		rightScrollCardsButton.SetActive(displayCards.Count > maxCards);
	}

	void OnCardClicked(PlayerClickedOnCardEvent gameEvent)
	{
		if (GC().GetGameState() == GameState.Menu && gameObject.activeInHierarchy)
		{
			// Taps on the expanded card do not count. Taps on any other card canvas or on a board
			// canvas do.
			if( (gameEvent.cardCanvas != null && gameEvent.cardCanvas != MS().heroMenu.expandedCard) || gameEvent.cardOnBoardCanvas != null)
			{
				if (tapTimer > 0)
				{
                    // This is the second tap inside the window. Clearing the timer means a third
                    // tap starts a new pair.
                    MoveCard(gameEvent.card);
					tapTimer = 0;
				}
				else
				{
					tapTimer = 0.3f;
				}
			}
		}
	}

	/// <summary>
	/// Skills toggle: one that is not equipped is added unless three are already equipped, and one
	/// that is equipped is removed. A non-skill in the deck loses one copy when removeCard is true,
	/// and otherwise a copy is added.
	/// </summary>
	void MoveCard(Card card, bool removeCard = false)
	{
		if (card is Skill)
		{
			if (!removeCard && !skillsEquipped.Contains(card))
			{
				if(skillsEquipped.Count == 3)
				{
					string noSkillsNotification = MS().GetLocalizedString("You already have 3 skills enabled. Remove one of them before adding another.");
					GC().Bus.Publish<NotificationShownEvent>(new NotificationShownEvent(noSkillsNotification));
					// Returns before the redraw, the save and the events below, so nothing
					// changes.
					return;
				}

			    skillsEquipped.Add(card);
                GC().Bus.Publish<PlayerPutCardInDeckEvent>(new PlayerPutCardInDeckEvent(card));
            }
			else if (skillsEquipped.Contains(card))
			{
				skillsEquipped.Remove(card);
            }
        }
		else
		{
			if(removeCard && cardsInDeck.Contains(card))
			{
				cardsInDeck.Remove(card);
			}			
			else
			{
				cardsInDeck.Add(card);
			    GC().Bus.Publish<PlayerPutCardInDeckEvent>(new PlayerPutCardInDeckEvent(card));
            }
		}

        // Each move that gets past the three-skill limit publishes this event and then redraws and
        // saves.
        GC().Bus.Publish<CardMovedInDeckBuilderEvent>(new CardMovedInDeckBuilderEvent(card));


        RenderLists();
		MS().heroMenu.SaveHeroProgress();

		// Hides the expanded card after a 0.01-second LeanTween delay instead of at once.
		LeanTween.delayedCall(0.01f, () =>
		{
			MS().heroMenu.HideExpandedCard();
		});

		// Warns whenever a move leaves the deck with no cards, including after a skill change.
		if (cardsInDeck.Count == 0)
		{
			string noCardsNotification = "You have no cards remaining in your deck. Make sure you add several before your next battle!";
            GC().Bus.Publish<NotificationShownEvent>(new NotificationShownEvent(noCardsNotification));
        }
	}

	public void ToggleWeaponFilter()
	{
		showWeapons = !showWeapons;
		// A disabled filter makes its button image fully transparent.
		weaponButtonImage.color = showWeapons == false ? new Color(1, 1, 1, 0) : Color.white;
		pageNumber = 0;
		DrawCardList();
	}
	public void ToggleSkillFilter()
	{
		showSkills = !showSkills;
		skillButtonImage.color = showSkills == false ? new Color(1, 1, 1, 0) : Color.white;
		pageNumber = 0;
		DrawCardList();
	}
	public void ToggleOtherFilter()
	{
		showOtherCards = !showOtherCards;
		otherButtonImage.color = showOtherCards == false ? new Color(1, 1, 1, 0) : Color.white;
		pageNumber = 0;
		DrawCardList();
	}

	public void NextPage()
	{
		pageNumber++;
		// Wraps to the first page after the last. With 20 cards and 8 per page, going on from page
		// 2 gives 24 >= 20, so the page becomes 0.
		if(pageNumber * maxCards >= displayCards.Count)
		{
			pageNumber = 0;
		}
		DrawCardList();
	}
	public void PrevPage()
	{
		pageNumber--;
		if(pageNumber == -1)
		{
			// Wraps from the first page to the last. With 20 cards and 8 per page, that is
			// floor(19/8) = 2.
			pageNumber = Mathf.FloorToInt((float)Mathf.Max(0, displayCards.Count-1) / (float)maxCards);
		}
		DrawCardList();
	}

	public void DraggingCard(Card card, CardCanvas cardCanvas = null)
	{
		cardBeingDragged = card;
		cardBeingDraggedShadow.SetActive(true);
		cardBeingDraggedShadow.GetComponent<CanvasGroup>().alpha = 0;
		// The shadow starts invisible and fades in over 0.4 seconds after a 0.3-second delay.
		LeanTween.alphaCanvas(cardBeingDraggedShadow.GetComponent<CanvasGroup>(), 1, 0.4f).setDelay(0.3f);

		// The start area is taken to be the last area entered, so the drag must begin after
		// DragEnterArea reports its source.
		areaDraggedFrom = areaDraggedOver;
		initialTouchPos = Input.mousePosition;

		if (card is Skill)
		{
			// Only a skill that is not equipped lights the skill target, and only a non-skill
			// dragged from a CardCanvas lights the deck target.
			if (!skillsEquipped.Contains(card))
			{
				//Adding new skill
				skillTargetImage.SetActive(true);
				skillTargetImage.GetComponent<Image>().color = new Color(0, 0.627451f, 1, 0);
				LeanTween.color(skillTargetImage.GetComponent<RectTransform>(), new Color(0, 0.627451f, 1, 0.627451f), 0.15f).setDelay(0.15f);
			}
		}
		else
		{
			if(cardCanvas != null)
			{
				deckTargetImage.SetActive(true);
				deckTargetImage.GetComponent<Image>().color = new Color(0, 0.627451f, 1, 0);
				LeanTween.color(deckTargetImage.GetComponent<RectTransform>(), new Color(0, 0.627451f, 1, 0.627451f), 0.3f).setDelay(0.15f);
			}
		}
	}
	public void DraggingCardEnded(Card card)
	{
		cardBeingDraggedShadow.SetActive(false);
		// Stops the pending fade-in on the shadow, which can still be running if the card is
		// released quickly.
		LeanTween.cancel(cardBeingDraggedShadow);

		// Area pairs not listed here end the drag without moving anything.
		if (areaDraggedFrom == 2 && areaDraggedOver == 3 && !(card is Skill))
		{
			MoveCard(card);
		}
		else if (areaDraggedFrom == 3 && areaDraggedOver == 2)
		{
			MoveCard(card, true);
		}
		else if (areaDraggedFrom == 1 && areaDraggedOver == 2)
		{
			MoveCard(card, true);
		}
		else if (areaDraggedFrom == 2 && areaDraggedOver == 1 && card is Skill)
		{
			MoveCard(card);
		}

		// Clears the drag state so Update stops following the pointer and the next press starts
		// fresh.
		cardBeingDragged = null;
		initialTouchPos = Vector2.zero;

		skillTargetImage.SetActive(false);
		deckTargetImage.SetActive(false);
		LeanTween.cancel(skillTargetImage.GetComponent<RectTransform>());
		LeanTween.cancel(deckTargetImage.GetComponent<RectTransform>());
	}

	public void DragEnterArea(int areaInt)
	{
		areaDraggedOver = areaInt;
	}
	/// <summary>
	/// Leaving an area changes nothing, so areaDraggedOver keeps the last area entered.
	/// </summary>
	public void DragExitArea(int areaInt)
	{

	}

	/// <summary>
	/// These tests repeat the move rules in DraggingCardEnded and must stay in step with them.
	/// </summary>
	public bool ShouldHighlightArea()
	{
		if (cardBeingDragged != null)
		{
			if (areaDraggedFrom == 2 && areaDraggedOver == 3 && !(cardBeingDragged is Skill))
			{
				return true;
			}
			else if (areaDraggedFrom == 3 && areaDraggedOver == 2)
			{
				return true;
			}
			else if (areaDraggedFrom == 1 && areaDraggedOver == 2)
			{
				return true;
			}
			else if (areaDraggedFrom == 2 && areaDraggedOver == 1 && cardBeingDragged is Skill)
			{
				return true;
			}
		}

		return false;
	}

	private void DrawSavedDecks()
	{
		// Each slot icon shows the empty sprite unless its saved list holds at least one card.
		deck1Image.sprite = emptyDeckSprite;
		if (deck1.Count > 0)
		{
			deck1Image.sprite = normalDeckSprite;
		}

		deck2Image.sprite = emptyDeckSprite;
		if (deck2.Count > 0)
		{
			deck2Image.sprite = normalDeckSprite;
		}

		deck3Image.sprite = emptyDeckSprite;
		if (deck3.Count > 0)
		{
			deck3Image.sprite = normalDeckSprite;
		}
	}

	private void LoadDeck(int number)
	{
		// Only slots 1, 2 and 3 are handled. Any other number leaves the list null for the loop
		// below.
		List<Card> deckToLoad = null;

		if (number == 1)
		{
			deckToLoad = deck1;
		}
		if (number == 2)
		{
			deckToLoad = deck2;
		}
		if (number == 3)
		{
			deckToLoad = deck3;
		}

		cardsInDeck.Clear();
		skillsEquipped.Clear();
		// Copies no longer owned are dropped, and the mixed slot list is split back into skills and
		// deck cards by type.
		foreach (Card card in deckToLoad)
		{
			// A saved list with 3 copies of a card the player owns twice adds two copies, because
			// the third check is 2 < 2.
			if (GetCopiesOfCardInList(card, cardsInDeck) + GetCopiesOfCardInList(card, skillsEquipped) < GetCopiesOfCardInList(card, cardsOwned))
			{
				if (card is Skill)
				{
					skillsEquipped.Add(card);
				}
				else
				{
					cardsInDeck.Add(card);
				}
			}
		}

		MS().heroMenu.SaveHeroProgress();
		// ShowMenu redraws every list from the new contents.
		ShowMenu();
        GC().Bus.Publish<NotificationShownEvent>(new NotificationShownEvent("Deck " + number + " was loaded"));
    }

	private void SaveDeck(int number)
	{
		List<Card> deckToSave = null;

		if (number == 1)
		{
			deckToSave = deck1;
		}
		if (number == 2)
		{
			deckToSave = deck2;
		}
		if (number == 3)
		{
			deckToSave = deck3;
		}

		// Overwrites the slot with the deck cards and then the equipped skills.
		deckToSave.Clear();
		deckToSave.AddRange(cardsInDeck);
		deckToSave.AddRange(skillsEquipped);
		MS().heroMenu.SaveHeroProgress();
		DrawSavedDecks();
        GC().Bus.Publish<NotificationShownEvent>(new NotificationShownEvent(MS().GetLocalizedString("Deck") + " " + number + " " + MS().GetLocalizedString("was saved")));
    }

	public void PressButtonDeck(int number)
	{
        // Each button leads to a confirmation, and only the confirmed callback loads or saves.
        GC().Bus.Publish<ChoiceMenuShownEvent>(new ChoiceMenuShownEvent(MS().GetLocalizedString("Load or save deck in slot") + " " + number + "?", 
            MS().GetLocalizedString("Load"),
            MS().GetLocalizedString("Save"),
            () => {
                GC().Bus.Publish<ConfirmationShownEvent>(new ConfirmationShownEvent(MS().GetLocalizedString("This will replace the current deck with the one saved in slot") + " " + number + ", " + MS().GetLocalizedString("are you sure?"), () =>
				
                {
                    LoadDeck(number);
                }));
			},
            () => {
                GC().Bus.Publish<ConfirmationShownEvent>(new ConfirmationShownEvent(MS().GetLocalizedString("This will save your deck in slot number") + " " + number + ", " + MS().GetLocalizedString("are you sure?"), () => {
                    SaveDeck(number);
                }));
            }));
    }

	public void PressDeckCount()
	{
		// Empty decks get no prompt. Confirming clears only the deck cards, so equipped skills
		// stay.
		if(cardsInDeck.Count > 0)
		{
            GC().Bus.Publish<ConfirmationShownEvent>(new ConfirmationShownEvent(MS().GetLocalizedString("Your deck has") + " " + cardsInDeck.Count + " " + MS().GetLocalizedString("cards. Do you wish to remove them all?"), () => {
                cardsInDeck.Clear();
                MS().heroMenu.SaveHeroProgress();
                ShowMenu();
            }));
		}
	}
}
