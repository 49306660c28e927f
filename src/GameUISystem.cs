using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the battle screen purely from bus events subscribed in Start: turn prompt, expanded card,
/// cast animation, card log, deck counts, end banners and speech bubble.
/// </summary>
public class GameUISystem : BaseGameSystem
{
	///Game Feedback Text

	public GameObject yourTurnPrompt;
	public GameObject victoryBanner;
	public GameObject defeatBanner;
	public Button endTurnButton;
	public GameObject endTurnButtonHighlight;
	public CardCanvas expandedCardCanvas;
	public Text currentEffectsText;
	public CardCanvas castingCard;
	public GameObject castingHighlight;
	public GameObject delayZoneHighlight;
	public Text player1DeckCardText;
	public Text player2DeckCardText;
	public GameObject castingEffectPrefabWeapon;
	public GameObject castingEffectPrefabArtifact;
	public GameObject castingEffectPrefabEquipment;
	public GameObject castingEffectPrefabSpell;
	public GameObject castingEffectPrefabSummon;
	public GameObject castingEffectPrefabSigil;
	public Transform cardLogDisplay;
	public GameObject player1DelayZone;
	public GameObject speechBubble;
	Vector2 initialTouchPos;
	float expandBlockTimer;
	Vector3 castingCardOrigPos;

	void Start()
	{
		// Read before any cast moves the casting card, because every cast animation flies back to
		// this saved point.
		castingCardOrigPos = castingCard.transform.position;

		yourTurnPrompt.SetActive(false);
		victoryBanner.SetActive(false);
		defeatBanner.SetActive(false);


		GC().Bus.Subscribe<SetupGameEvent>(OnGameSetup);
		GC().Bus.Subscribe<TurnStartedEvent>(OnTurnStarted);
		GC().Bus.Subscribe<BeginDraggingCardEvent>(OnDraggingCard);
		GC().Bus.Subscribe<EndDraggingCardEvent>(OnDraggingCardEnd);
		GC().Bus.Subscribe<BeginSourceCardEvent>(OnSourceCard);
		GC().Bus.Subscribe<EndSourceCardEvent>(OnEndSourceCard);
		GC().Bus.Subscribe<PlayerClickedOnBackgroundEvent>(ClickedOnBackground);
		GC().Bus.Subscribe<PlayerClickedOnCardEvent>(ClickedOnCard);
		GC().Bus.Subscribe<CardCastEvent>(OnCardCast);
		GC().Bus.Subscribe<CardTargetedEvent>(OnCardTargeted);
		GC().Bus.Subscribe<GameEndedEvent>(OnGameEnded);
		GC().Bus.Subscribe<UpdateHighlightingEvent>(OnUpdateHighlighting);
		GC().Bus.Subscribe<CardDrawnEvent>(OnCardDrawn);
		GC().Bus.Subscribe<CardRemovedFromDeckEvent>(OnCardMilled);
		GC().Bus.Subscribe<CardDestroyedEvent>(OnCardDestroyed);
		GC().Bus.Subscribe<CardDiscardedEvent>(OnCardDiscarded);
		GC().Bus.Subscribe<DelayedAbilityActivatedEvent>(OnDelayedAbilityActivated);
		GC().Bus.Subscribe<CardPutIntoDeckEvent>(OnCardPutIntoDeck);
		GC().Bus.Subscribe<CharacterSpeaksEvent>(OnCharacterSpeaks);
	}

	void Update()
	{
		//Closing cards in hand when dragging
		if (initialTouchPos != Vector2.zero)
		{
			// Vector2.zero means no press is being tracked. The threshold is a fifteenth of screen
			// height, e.g. 72 pixels on a 1080-high screen.
			if (Vector2.Distance(initialTouchPos, Input.mousePosition) > Screen.height/ 15f)
			{
				//After dragging a certain distance, the expanded card and the hand expanding
				//disappears to give the player more space to move the cards around
				//Initial touch resets when click ends i.e. OnDraggingCardEnd

				if (expandedCardCanvas.gameObject.activeInHierarchy)
				{
					HideExpandedCard();
				}

				if (!CS().player1SmallHand)
				{
					CS().ShrinkHand();

					// The drag sound plays only when the hand actually shrinks, not on every frame
					// past the threshold.
					AudioCon().PlaySound("CardDrag");

				}
			}
		}

		// expand block timer is time it takes before another card is allowed to be expands after one is hidden
		if (expandBlockTimer > 0f) //reduces timer until can expand again
		{
			// May go slightly below zero, which still passes the <= 0 check in ClickedOnCard.
			expandBlockTimer -= Time.deltaTime;
		}
	}

	void OnGameSetup(SetupGameEvent gameEvent)
	{
		HideExpandedCard();
		castingCard.gameObject.SetActive(false);
		castingHighlight.SetActive(false);

		endTurnButton.interactable = false;
		endTurnButtonHighlight.SetActive(false);

		// destroys old card logs (useful if you quick end the battle, and play a new one in the same session)
		foreach (Transform logEntry in cardLogDisplay)
		{
			Destroy(logEntry.gameObject);
		}

		// Shows cards left in deck over deck size without skills. For example, 25 listed cards
		// with 5 skills and 18 left shows "18/20". This uses the same formula as RenderDeckInfo.
		player1DeckCardText.text = GC().player1.cardsInDeck.Count.ToString() + "/" + (GC().player1.cardsList.Count - GC().player1.skills.Count).ToString();
		player2DeckCardText.text = GC().player2.cardsInDeck.Count.ToString() + "/" + (GC().player2.cardsList.Count - GC().player2.skills.Count).ToString();
		delayZoneHighlight.SetActive(false);

		// hides all play state text, for correctly replaying a game in the same session
		victoryBanner.SetActive(false);
		defeatBanner.SetActive(false);
		// The delay zone is shown only when the game uses it.
		player1DelayZone.SetActive(GC().usingDelayZone);
		speechBubble.SetActive(false);
	}

	void OnTurnStarted(TurnStartedEvent gameEvent)
	{
		// Only player1 may end a turn, so the button stays disabled through the opponent's turn.
		endTurnButton.interactable = gameEvent.currentPlayer == GC().player1;
		endTurnButtonHighlight.SetActive(false);

		if (gameEvent.currentPlayer == GC().player1)
		{ 
			yourTurnPrompt.SetActive(true);
			yourTurnPrompt.GetComponent<CanvasGroup>().alpha = 0;
			LeanTween.alphaCanvas(yourTurnPrompt.GetComponent<CanvasGroup>(), 1f, 0.3f);
			// A ping-pong loop of 1 grows to 1.3 and back within 0.6 s. The 2 s call then hides
			// the prompt and resets its scale so the next turn starts from 1.
			LeanTween.scale(yourTurnPrompt, Vector3.one*1.3f , 0.3f).setEaseOutSine().setLoopPingPong(1);

			LeanTween.delayedCall(2f, () =>
			 {
				 yourTurnPrompt.SetActive(false);
				 yourTurnPrompt.transform.localScale = Vector3.one;
			 }
			);
		}
	}

	public void EndTurnButtonPressed()
	{
		// Disabled before publishing so a second press can't pass the turn again.
		endTurnButton.interactable = false;
		endTurnButtonHighlight.SetActive(false);
		GC().Bus.Publish(new PlayerPassTurnEvent(GC().player1));
	}

	void ShowExpandedCard(Card card)
	{
		expandedCardCanvas.gameObject.SetActive(true);
		expandedCardCanvas.RenderCard(card);
		expandedCardCanvas.sourceHighlightEffect.SetActive(false);
		expandedCardCanvas.targetHighlightEffect.SetActive(false);


		// If a pop-in is still running, as when quickly switching cards, the scale is not reset to
		// zero, so the tween isn't restarted.
		if (!LeanTween.isTweening(expandedCardCanvas.gameObject))
		{
			expandedCardCanvas.transform.localScale = Vector3.zero;
			LeanTween.scale(expandedCardCanvas.gameObject, Vector3.one * 4f, 0.15f).setEaseOutSine();
		}

		// A damaged character with no effects still gets the panel, so its attack and max life are
		// shown.
		if(card.currentEffects.Count > 0 || (card is Character && ((Character)card).GetCurrentLife() != ((Character)card).initialLife))
		{
			currentEffectsText.transform.parent.gameObject.SetActive(true);
			currentEffectsText.text = FormatEffects(card.currentEffects, card);
		}
		else
		{
			currentEffectsText.transform.parent.gameObject.SetActive(false);
		}

		GC().Bus.Publish(new CardExpandedEvent(card));
	}

	void HideExpandedCard()
	{
		expandedCardCanvas.gameObject.SetActive(false);
		currentEffectsText.transform.parent.gameObject.SetActive(false);
		// Publishes even when the canvas was already hidden, as from OnGameSetup or a background
		// tap, with whatever card it last rendered.
		GC().Bus.Publish(new CardCollapsedEvent(expandedCardCanvas.cardRepresented));
	}

	void OnDraggingCard(BeginDraggingCardEvent gameEvent)
	{
		//Called when you start to drag a card from your hand
		initialTouchPos = Input.mousePosition;
		castingHighlight.SetActive(true);
		delayZoneHighlight.SetActive(true); //prompt to delay a card
	}

	void OnDraggingCardEnd(EndDraggingCardEvent gameEvent)
	{
		// Zero stops the drag-distance check in Update.
		initialTouchPos = Vector3.zero;
		castingHighlight.SetActive(false);
		delayZoneHighlight.SetActive(false);
		// ClickedOnCard refuses new expansions for 0.1 s after a drop.
		expandBlockTimer = 0.1f;

		// After a drop, the card expands if it became its owner's delayed card or the hand is
		// still large.
		if (gameEvent.card == gameEvent.card.controllingPlayer.delayedCard || !CS().player1SmallHand)
		{
			ShowExpandedCard (gameEvent.card); // shows expanded card when dropping dragging card
		}
	}

	void OnSourceCard(BeginSourceCardEvent gameEvent)
	{
		// Tracked like a drag, so moving away while choosing a source collapses the expanded card
		// and hand.
		initialTouchPos = Input.mousePosition;

		if (gameEvent.card.controllingPlayer.cardsInHand.Contains(gameEvent.card))
		{
			delayZoneHighlight.SetActive(true);
		}
	}

	void OnEndSourceCard(EndSourceCardEvent gameEvent)
	{
		delayZoneHighlight.SetActive(false);
		initialTouchPos = Vector3.zero;
		// Expands only if the release happens over the same card the press began on.
		if (CS().cardLastEntered == gameEvent.card) //shows expanded card when releasing dragging source card
		{
			ShowExpandedCard(gameEvent.card);
		}
	}

	void ClickedOnBackground(PlayerClickedOnBackgroundEvent gameEvent)
	{
		HideExpandedCard(); // hides expanded card when tap on background
	}

	bool IsCardInLog(Card card)
	{
		foreach (var logCardCanvas in cardLogDisplay.GetComponentsInChildren<CardCanvas>())
		{
			if (logCardCanvas.cardRepresented == card) //checks it is a card in log
			{
				return true;
			}
		}
		return false;
	}


	void ClickedOnCard(PlayerClickedOnCardEvent gameEvent)
	{
		// During play, a card expands only if it can't be dragged or chosen as source, sits
		// somewhere inspectable, isn't in player2's hand, isn't the expanded canvas itself, the
		// block timer has run out, and it isn't in player1's hand mid-expansion. Outside play,
		// only logged cards open.
		if (GC().GetGameState() == GameState.Playing)
		{
			// shows expanded card when you click on a valid card
			if ((!(CS().CanDragCard(gameEvent.card)) 
				&& !(CS().CanSelectSourceCard(gameEvent.card))) //If not draggable and can't be source
				&& (IsCardInLog(gameEvent.card) || gameEvent.card is Hero || gameEvent.card.controllingPlayer.cardsInPlay.Contains(gameEvent.card) //and valid for inspecting: in log, hero, or on board
				||  gameEvent.card.controllingPlayer.cardsInHand.Contains(gameEvent.card) || gameEvent.card is Skill || gameEvent.card == GC().player1.delayedCard || gameEvent.card is Sigil 
				|| (gameEvent.card is Weapon && gameEvent.card.controllingPlayer.currentWeapon == gameEvent.card))) // and it is one of: card in hand, skill, sigil, or equipped weapon
			{
				if (!(gameEvent.card.controllingPlayer == GC().player2 && gameEvent.card.controllingPlayer.cardsInHand.Contains(gameEvent.card))) //if not opponent card in their hand
				{
					if (gameEvent.cardCanvas != expandedCardCanvas && expandBlockTimer <= 0f) // if the card is new, and sufficient time has passed since expanding one
					{
						if (!(CS().player1HandExpanding && GC().player1.cardsInHand.Contains(gameEvent.card))) // and it's not in hand while hand is still expanding
						{
							ShowExpandedCard(gameEvent.card); //shows card
						}
						// Returns even when expansion was skipped, so the hide check below is not
						// reached.
						return;
					}
				}
			}

			//hides expanded card if they click on same one again
			if (gameEvent.cardCanvas == expandedCardCanvas)
			{
				HideExpandedCard();
			}
		}
		else
		{
			//if not game playing need to show cards from log
			if (gameEvent.cardCanvas != null)
			{
				foreach (var logCardCanvas in cardLogDisplay.GetComponentsInChildren<CardCanvas>())
				{
					if (logCardCanvas == gameEvent.cardCanvas)
					{
						ShowExpandedCard(gameEvent.card);
						return;
					}
				}
			}
		}
	}


	/// <summary>
	/// Checked in this order, so a card matching several types gets the first match. Anything else
	/// uses the spell prefab.
	/// </summary>
	GameObject GetEffectPrefabFor(Card card)
	{

		//returns a prefab based on the card type, used when card cast
		if (card is Weapon)
		{
			return castingEffectPrefabWeapon;
		}
		if (card is Equipment)
		{
			return castingEffectPrefabEquipment;
		}
		if (card is Sigil)
		{
			return castingEffectPrefabSigil;
		}
		if (card is Artifact)
		{
			return castingEffectPrefabArtifact;
		}
		if (card is Creature)
		{
			return castingEffectPrefabSummon;
		}

		return castingEffectPrefabSpell;
	}

	void CardCastAnimation(Card card, bool delayedAbilityActivated = false)
	{
		castingCard.gameObject.SetActive(true);
		castingCard.GetComponent<CanvasGroup>().alpha = 1;
		castingCard.RenderCard(card);

		// Starts from the card's hand canvas, else its board canvas. With neither, it starts at
		// the world origin at scale 3.
		GameObject cardCanvas = CS().GetCardCanvasForCard(card) != null ? CS().GetCardCanvasForCard(card).gameObject : (CS().GetCardOnBoardCanvasForCard(card) != null ? CS().GetCardOnBoardCanvasForCard(card).gameObject : null);
		if (cardCanvas != null)
		{
			castingCard.transform.position = cardCanvas.transform.position;
			castingCard.transform.rotation = cardCanvas.transform.rotation;
			castingCard.transform.localScale = cardCanvas.transform.localScale;
		}
		else
		{
			castingCard.transform.position = Vector3.zero;
			castingCard.transform.rotation = Quaternion.identity;
			castingCard.transform.localScale = Vector3.one * 3f;
		}

		castingCard.AnimateTo(castingCardOrigPos, Vector3.zero, Vector3.one * 3f, 0.2f);

		// At 0.8 s the effect spawns and the card fades over 0.2 s. At 1 s the casting card is
		// hidden.
		LeanTween.delayedCall(0.8f, () =>
		{

			if (castingCard.cardRepresented.cardCastingEffectOverride)
			{
				castingCard.cardRepresented.cardCastingEffectOverride.CreateAnimationOverCardCanvas(castingCard.transform);
				LeanTween.alphaCanvas(castingCard.GetComponent<CanvasGroup>(), 0f, 0.2f);
			}
			else
			{

				var effect = Instantiate(GetEffectPrefabFor(card), castingCard.transform.position, Quaternion.identity);
				effect.transform.rotation = castingCard.transform.rotation; //ensures angle flipped to opponent is retained
				// The effect is destroyed after 3 s, whether or not its move has finished.
				Destroy(effect, 3);
				LeanTween.alphaCanvas(castingCard.GetComponent<CanvasGroup>(), 0f, 0.2f);

				// Delayed activations leave the effect where it spawned.
				if (!delayedAbilityActivated)
				{
					// Creatures, weapons and sigils send the effect to their own board canvas.
					// Equipment sends it to the owner's hero.
					if (card is Creature || card is Weapon || card is Sigil)
					{
						LeanTween.delayedCall(0.3f, () =>
						{
							LeanTween.move(effect, CS().GetCardOnBoardCanvasForCard(castingCard.cardRepresented).transform.position, 0.5f).setEaseOutSine();
							LeanTween.scale(effect, 0.25f * Vector3.one, 0.2f);
						});
					}
					if (card is Equipment)
					{
						LeanTween.delayedCall(0.3f, () =>
						{
							LeanTween.move(effect, CS().GetCardOnBoardCanvasForCard(castingCard.cardRepresented.controllingPlayer.GetHero()).transform.position, 0.5f).setEaseOutSine();
							LeanTween.scale(effect, 0.25f * Vector3.one, 0.2f);
						});
					}
				}
			}
		});

		LeanTween.delayedCall(1f, () =>
		{

			castingCard.gameObject.SetActive(false);
		});
	}

	void OnCardCast(CardCastEvent gameEvent)
	{
		CardCastAnimation(gameEvent.card);
		LogCard(gameEvent.card);
	}

	void OnDelayedAbilityActivated(DelayedAbilityActivatedEvent gameEvent)
	{
		CardCastAnimation(gameEvent.card, true);
		LogCard(gameEvent.card);
	}

	void OnCardDestroyed(CardDestroyedEvent cardEvent)
	{
		LogCard(cardEvent.card);
	}

	void OnCardDiscarded(CardDiscardedEvent cardEvent)
	{
		LogCard(cardEvent.card);
	}

	void LogCard(Card card)
	{
		GameObject cardGO = Instantiate(CS().cardCanvasPrefab, cardLogDisplay);
		cardGO.transform.localScale = Vector3.one * 0.5f;
		// Index 0 puts the newest entry first.
		cardGO.transform.SetSiblingIndex(0);
		CardCanvas copyCardCanvas = cardGO.GetComponent<CardCanvas>();
		copyCardCanvas.RenderMenuCard(card);

		// Content height is 55 per entry, e.g. 8 entries give 440. Resetting the position scrolls
		// back to the newest.
		cardLogDisplay.GetComponent<RectTransform>().sizeDelta = new Vector2(cardLogDisplay.GetComponent<RectTransform>().sizeDelta.x, 55 * cardLogDisplay.childCount);
		cardLogDisplay.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;


		//sets the color of the highlight effect on the card in the log
		copyCardCanvas.sourceHighlightEffect.SetActive(card.controllingPlayer == GC().player1);
		copyCardCanvas.targetHighlightEffect.SetActive(card.controllingPlayer == GC().player2);
	}

	void OnCardTargeted(CardTargetedEvent gameEvent)
	{
		// card gets animated and put in log when it targets, not when it's cast (cast is not logged if it is untargeted)
		if(gameEvent.sourceCard is Castable || gameEvent.sourceCard is Skill)
		{
			CardCastAnimation(gameEvent.sourceCard);
			LogCard(gameEvent.sourceCard);
		}
	}

	void OnGameEnded(GameEndedEvent gameEvent)
	{
		//victory or defeat banner
		if(gameEvent.p1win)
		{
			victoryBanner.SetActive(true);
			victoryBanner.GetComponent<CanvasGroup>().alpha = 0;
			// The 1 s delay matches the full length of a cast animation.
			LeanTween.alphaCanvas(victoryBanner.GetComponent<CanvasGroup>(), 1f, 0.3f).setDelay(1f);
		}
		else
		{
			defeatBanner.SetActive(true);
			defeatBanner.GetComponent<CanvasGroup>().alpha = 0;
			LeanTween.alphaCanvas(defeatBanner.GetComponent<CanvasGroup>(), 1f, 0.3f).setDelay(1f);
		}
	}

	string FormatEffects(List<CardEffect> effects, Card card)
	{
		// formats the list of effects to display on the card
		string returnText = "Current Effects:\n\n";
		foreach (var effect in effects)
		{
			// Rich text color tags: red when aiHintOffensive is set, green otherwise.
			if (effect.aiHintOffensive) //red for offensive ability, green for others
			{
				returnText += "<color=red>" + effect.GetDescription() + "</color>\n\n";
			}
			else
			{
				returnText += "<color=green>" + effect.GetDescription() + "</color>\n\n";
			}
		}

		if(card is Character)
		{
			//prepends the modified attack and life of a character
			returnText = "Attack Damage: " + ((Character)card).GetCurrentAttack() + "\nMax Life: " + ((Character)card).maxLife.ToString() + "\n" + returnText;
		}

		return returnText;
	}

	void OnUpdateHighlighting(UpdateHighlightingEvent gameEvent)
	{
		// button flashes green when no attackers are set
		endTurnButtonHighlight.SetActive(endTurnButton.interactable && gameEvent.sourceCards.Count == 0);
	}

	void OnCardMilled(CardRemovedFromDeckEvent gameEvent)
	{
		RenderDeckInfo();
	}

	void OnCardDrawn(CardDrawnEvent gameEvent)
	{
		RenderDeckInfo();
	}

	void OnCardPutIntoDeck(CardPutIntoDeckEvent gameEvent)
	{
		RenderDeckInfo();
	}

	void RenderDeckInfo()
	{
		player1DeckCardText.text = GC().player1.cardsInDeck.Count.ToString() + "/" + (GC().player1.cardsList.Count - GC().player1.skills.Count).ToString();
		player2DeckCardText.text = GC().player2.cardsInDeck.Count.ToString() + "/" + (GC().player2.cardsList.Count - GC().player2.skills.Count).ToString();
	}

	/// <summary>
	/// Expects 1 or 2; any other value shows nothing.
	/// </summary>
	public void OnDeckClicked(int playerInt)
	{
		// shows notification when deck is clicked: displays remaining cards
		if(playerInt == 1)
		{
			var notificationText = "There are " + GC().player1.cardsInDeck.Count + " cards in your deck remaining to be drawn.";
			GC().Bus.Publish(new NotificationShownEvent(notificationText));
		}
		if (playerInt == 2)
		{
			var notificationText = "There are " + GC().player2.cardsInDeck.Count + " cards in your opponent's deck remaining to be drawn.";
			GC().Bus.Publish(new NotificationShownEvent(notificationText));
		}
	}

	void OnCharacterSpeaks(CharacterSpeaksEvent gameEvent)
	{
		CardOnBoardCanvas cardOnBoardCanvas = CS().GetCardOnBoardCanvasForCard(gameEvent.character);
		if (cardOnBoardCanvas != null)
		{
			// displays the speech bubble for npcs
			speechBubble.SetActive(true);
			speechBubble.GetComponent<CanvasGroup>()
				.alpha = 0;

			speechBubble.transform.localScale = Vector3.one * 1.2f;
			LeanTween.scale(speechBubble, Vector3.one, 0.7f)
				.setEaseOutBounce();

			LeanTween.alphaCanvas(speechBubble.GetComponent<CanvasGroup>(), 1f, 0.3f);

			// Created with the fade-in but delayed 2 s, so the bubble is fully visible from 0.3 s
			// to 2 s and then hidden on completion.
			LeanTween.alphaCanvas(speechBubble.GetComponent<CanvasGroup>(), 0f, 0.3f)
				.setOnComplete(() =>
				{
					speechBubble.SetActive(false);
				})
				.setDelay(2f);
			speechBubble.GetComponentInChildren<Text>().text = gameEvent.speachText;

			// Z is zeroed in world and then local space so the bubble stays flat on its canvas.
			speechBubble.transform.position = new Vector3(cardOnBoardCanvas.transform.position.x, cardOnBoardCanvas.transform.position.y, 0);
			speechBubble.transform.localPosition = new Vector3(speechBubble.transform.localPosition.x, speechBubble.transform.localPosition.y, 0);
		}
	}
}
