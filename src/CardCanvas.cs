/*
 * Draws one card on a Unity UI canvas and relays pointer input on it. RenderCard turns on the one
 * panel that matches the card's type (or a card back) and fills in its texts, sprite and colours.
 * Colours compare current values with base values: green above, red below, white equal. Awake
 * subscribes to bus events for dragging, highlighting and card status, and OnDestroy removes them.
 * In play, pointer events are passed to CS(); with displayOnly set, a press starts a drag into a
 * deck builder or crafting menu. AnimateToHandPosition lays the card out in a fanned hand by its
 * index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CardCanvas : BaseGameSystem, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
	public GameObject creaturePanel;
	public GameObject spellPanel;
	public GameObject equipmentPanel;
	public GameObject artifactPanel;
	public GameObject weaponPanel;
	public GameObject skillPanel;
	public GameObject heroPanel;
	public GameObject sigilPanel;
	public GameObject cardBackPanel;
	public GameObject sourceHighlightEffect;
	public GameObject targetHighlightEffect;
	public GameObject targetPositiveHighlightEffect;
	public GameObject discardSymbol;
	/// <summary>
	/// When true, the card ignores highlight and status events and does not follow the cursor. A
	/// pointer press then goes to a menu instead of CS().
	/// </summary>
	public bool displayOnly = false;
	/// <summary>
	/// Set only by RenderMenuCard, and nothing in this class sets it back. While set, base values
	/// are shown instead of modified ones, and the card-back check is skipped.
	/// </summary>
	bool menuCard = false;
	/// <summary>
	/// Set and cleared only through the drag events for this card. Update reads it to move the card
	/// to the cursor.
	/// </summary>
	bool isBeingDragged = false;
	bool hasSourceHighlight = false;
	bool hasTargetHighlight = false;
	public Sprite cardBackSprite;

	/// <summary>
	/// The card last given to RenderCard. Every handler compares event cards against it, and it is
	/// passed on with all pointer input.
	/// </summary>
	public Card cardRepresented;

	void Awake()
	{
		// Each handler gets every event of its type from the shared bus, so each one checks that
		// the event's card is cardRepresented.
		GC().Bus.Subscribe<BeginDraggingCardEvent>(OnDragBegun);
		GC().Bus.Subscribe<EndDraggingCardEvent>(OnDragEnd);
		GC().Bus.Subscribe<UpdateHighlightingEvent>(OnHighlightsUpdated);
		GC().Bus.Subscribe<CardStatusChangedEvent>(OnCardStatusChanged);
	}

	void OnDestroy()
	{
		// If GC() is gone, this returns before the Unsubscribe calls, so those calls never run
		// against a missing object.
		if (GC() == null)
			return;
		GC().Bus.Unsubscribe<BeginDraggingCardEvent>(OnDragBegun);
		GC().Bus.Unsubscribe<EndDraggingCardEvent>(OnDragEnd);
		GC().Bus.Unsubscribe<UpdateHighlightingEvent>(OnHighlightsUpdated);
		GC().Bus.Unsubscribe<CardStatusChangedEvent>(OnCardStatusChanged);
	}

	void Update()
	{

		if (!displayOnly && isBeingDragged)
		{
			// ScreenToWorldPoint maps the cursor into world space. The z is then forced to 0 so
			// the dragged card stays on the card plane.
			Vector3 location = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			this.transform.position = new Vector3(location.x, location.y, 0);
		}
	}

	void OnDragBegun(BeginDraggingCardEvent gameEvent)
	{
		// Drag events go to every canvas, so only the canvas showing the dragged card starts
		// following the cursor.
		if (gameEvent.card == cardRepresented)
			isBeingDragged = true;
	}

	void OnDragEnd(EndDraggingCardEvent gameEvent)
	{
		if (gameEvent.card == cardRepresented)
			isBeingDragged = false;
	}

	public void RenderMenuCard(Card card)
	{
		// Both flags must be set before RenderCard runs. Otherwise the card-back test and the
		// modified-cost branches would still apply on the first render.
		menuCard = true;
		displayOnly = true;
		RenderCard(card);
	}

	public void RenderCard(Card card)
	{
		// Rendering also makes the card visible if its object had been turned off.
		if (!gameObject.activeSelf)
			gameObject.SetActive(true);
		cardRepresented = card;

		//Activate correct parent panel
		creaturePanel.SetActive(false);
		weaponPanel.SetActive(false);
		spellPanel.SetActive(false);
		artifactPanel.SetActive(false);
		equipmentPanel.SetActive(false);
		skillPanel.SetActive(false);
		heroPanel.SetActive(false);
		cardBackPanel.SetActive(false);
		discardSymbol.SetActive(false);
		sigilPanel.SetActive(false);
		// The hidden-card test applies only to in-game cards. It covers cards in player2's hand
		// and either player's delayedCard. It returns early, so all type panels stay off.
		if (!menuCard && !displayOnly)
		{
			//If this card is owned by player2 and is in hand, say it's a cardback
			if (((cardRepresented.controllingPlayer == GC().player2) && (cardRepresented.controllingPlayer.cardsInHand.Contains(cardRepresented))) || (cardRepresented == GC().player2.delayedCard || cardRepresented == GC().player1.delayedCard))
			{
				cardBackPanel.GetComponentInChildren<Image>().sprite = cardBackSprite;
				cardBackPanel.SetActive(true);
				return;
			}
		}
		// Exactly one panel is shown, chosen by the first type test that matches; if none matches,
		// only the panels switched off above remain off.
		if (cardRepresented is Spell)
		{
			Spell thisCardAsSpell = (Spell)cardRepresented;
			spellPanel.SetActive(true);
			// Mana colour: white on menu cards. Otherwise a modified cost of 3 against a base of 4
			// shows green, 5 against 4 shows red, and 4 shows white.
			spellPanel.transform.Find("ManaImage/Text").GetComponent<Text>().color = menuCard ? Color.white : thisCardAsSpell.GetModifiedManaCost() < thisCardAsSpell.manaCost ? Color.green : thisCardAsSpell.GetModifiedManaCost() > thisCardAsSpell.manaCost ? Color.red : Color.white;
			spellPanel.transform.Find("ManaImage/Text").GetComponent<Text>().text = menuCard ? thisCardAsSpell.manaCost.ToString() : thisCardAsSpell.GetModifiedManaCost().ToString();
			spellPanel.transform.Find("DescriptionText").GetComponent<Text>().text = thisCardAsSpell.GetCardDescription().ToString();
			spellPanel.transform.Find("MarkingsImage/CardNameText").GetComponent<Text>().text = thisCardAsSpell.GetCardName().ToString();
			spellPanel.transform.Find("CardMaskImage/CardImage").GetComponent<Image>().sprite = thisCardAsSpell.GetSprite();
		}
		else if (cardRepresented is Equipment)
		{
			Equipment thisCardAsEquipment = (Equipment)cardRepresented;
			equipmentPanel.SetActive(true);
			equipmentPanel.transform.Find("ManaImage/Text").GetComponent<Text>().color = (menuCard ? Color.white : thisCardAsEquipment.GetModifiedManaCost() < thisCardAsEquipment.manaCost ? Color.green : thisCardAsEquipment.GetModifiedManaCost() > thisCardAsEquipment.manaCost ? Color.red : Color.white);
			equipmentPanel.transform.Find("ManaImage/Text").GetComponent<Text>().text = (menuCard ? thisCardAsEquipment.manaCost.ToString() : thisCardAsEquipment.GetModifiedManaCost().ToString());
			equipmentPanel.transform.Find("DescriptionText").GetComponent<Text>().text = thisCardAsEquipment.GetCardDescription().ToString();
			equipmentPanel.transform.Find("MarkingsImage/CardNameText").GetComponent<Text>().text = thisCardAsEquipment.GetCardName().ToString();
			equipmentPanel.transform.Find("CardMaskImage/CardImage").GetComponent<Image>().sprite = thisCardAsEquipment.GetSprite();
		}
		else if (cardRepresented is Artifact)
		{
			Artifact thisCardAsArtifact = (Artifact)cardRepresented;
			artifactPanel.SetActive(true);
			artifactPanel.transform.Find("ManaImage/Text").GetComponent<Text>().color = (menuCard ? Color.white : thisCardAsArtifact.GetModifiedManaCost() < thisCardAsArtifact.manaCost ? Color.green : thisCardAsArtifact.GetModifiedManaCost() > thisCardAsArtifact.manaCost ? Color.red : Color.white);
			artifactPanel.transform.Find("ManaImage/Text").GetComponent<Text>().text = (menuCard ? thisCardAsArtifact.manaCost.ToString() : thisCardAsArtifact.GetModifiedManaCost().ToString());
			artifactPanel.transform.Find("DescriptionText").GetComponent<Text>().text = thisCardAsArtifact.GetCardDescription().ToString();
			artifactPanel.transform.Find("MarkingsImage/CardNameText").GetComponent<Text>().text = thisCardAsArtifact.GetCardName().ToString();
			artifactPanel.transform.Find("CardMaskImage/CardImage").GetComponent<Image>().sprite = thisCardAsArtifact.GetSprite();
		}
		else if (cardRepresented is Creature)
		{
			Creature thisCardAsCreature = (Creature)cardRepresented;
			creaturePanel.SetActive(true);
			creaturePanel.transform.Find("ManaImage/Text").GetComponent<Text>().color = menuCard ? Color.white : thisCardAsCreature.GetModifiedManaCost() < thisCardAsCreature.manaCost ? Color.green : thisCardAsCreature.GetModifiedManaCost() > thisCardAsCreature.manaCost ? Color.red : Color.white;
			creaturePanel.transform.Find("ManaImage/Text").GetComponent<Text>().text = menuCard ? thisCardAsCreature.manaCost.ToString() : thisCardAsCreature.GetModifiedManaCost().ToString();
			creaturePanel.transform.Find("DescriptionText").GetComponent<Text>().text = thisCardAsCreature.GetCardDescription().ToString();
			creaturePanel.transform.Find("MarkingsImage/CardNameText").GetComponent<Text>().text = thisCardAsCreature.GetCardName().ToString();
			creaturePanel.transform.Find("CardMaskImage/CardImage").GetComponent<Image>().sprite = thisCardAsCreature.GetSprite();
			// Menu cards show initialAttack, which always compares equal and shows white. In play
			// the value comes from GetCurrentAttackWithPrevention.
			var attack = menuCard ? thisCardAsCreature.initialAttack : thisCardAsCreature.GetCurrentAttackWithPrevention();
			creaturePanel.transform.Find("MarkingsImage/AttackText").GetComponent<Text>().text = attack.ToString();
			creaturePanel.transform.Find("MarkingsImage/AttackText").GetComponent<Text>().color = attack > thisCardAsCreature.initialAttack ? Color.green : attack < thisCardAsCreature.initialAttack ? Color.red : Color.white;
			var hp = menuCard ? thisCardAsCreature.initialLife : thisCardAsCreature.GetCurrentLife();
			creaturePanel.transform.Find("MarkingsImage/LifeText").GetComponent<Text>().text = menuCard ? thisCardAsCreature.initialLife.ToString() : thisCardAsCreature.GetCurrentLife().ToString();
			creaturePanel.transform.Find("MarkingsImage/LifeText").GetComponent<Text>().color = hp > thisCardAsCreature.initialLife ? Color.green : (hp < thisCardAsCreature.initialLife ? Color.red : Color.white);
			// The discard marker shows only while the game state is Playing and the creature is in
			// its controller's discard pile.
			discardSymbol.SetActive(card is Creature && GC().GetGameState() == GameState.Playing && card.controllingPlayer.cardsInDiscardPile.Contains(card));
		}
		else if (cardRepresented is Weapon)
		{
			Weapon thisCardAsWeapon = (Weapon)cardRepresented;
			weaponPanel.SetActive(true);
			weaponPanel.transform.Find("ManaImage/Text").GetComponent<Text>().color = menuCard ? Color.white : thisCardAsWeapon.GetModifiedManaCost() < thisCardAsWeapon.manaCost ? Color.green : thisCardAsWeapon.GetModifiedManaCost() > thisCardAsWeapon.manaCost ? Color.red : Color.white;
			weaponPanel.transform.Find("ManaImage/Text").GetComponent<Text>().text = menuCard ? thisCardAsWeapon.manaCost.ToString() : thisCardAsWeapon.GetModifiedManaCost().ToString();
			weaponPanel.transform.Find("DescriptionText").GetComponent<Text>().text = thisCardAsWeapon.GetCardDescription().ToString();
			weaponPanel.transform.Find("MarkingsImage/CardNameText").GetComponent<Text>().text = thisCardAsWeapon.GetCardName().ToString();
			weaponPanel.transform.Find("CardMaskImage/CardImage").GetComponent<Image>().sprite = thisCardAsWeapon.GetSprite();
			var attack = menuCard ? thisCardAsWeapon.initialAttack : thisCardAsWeapon.GetCurrentAttack();
			weaponPanel.transform.Find("MarkingsImage/AttackText").GetComponent<Text>().text = (menuCard ? thisCardAsWeapon.initialAttack.ToString() : thisCardAsWeapon.GetCurrentAttack().ToString());
			weaponPanel.transform.Find("MarkingsImage/AttackText").GetComponent<Text>().color = attack > thisCardAsWeapon.initialAttack ? Color.green : attack < thisCardAsWeapon.initialAttack ? Color.red : Color.white;
			var durability = menuCard ? thisCardAsWeapon.initialDurability : thisCardAsWeapon.GetCurrentDurability();
			// A durability of 0 or less is shown as "*" instead of a number.
			weaponPanel.transform.Find("MarkingsImage/DurabilityText").GetComponent<Text>().text = (durability > 0 ? durability.ToString() : "*");
			weaponPanel.transform.Find("MarkingsImage/DurabilityText").GetComponent<Text>().color = durability > thisCardAsWeapon.initialDurability ? Color.green : (durability < thisCardAsWeapon.initialDurability ? Color.red : Color.white);
		}
		else if (cardRepresented is Skill)
		{
			Skill thisCardAsSkill = (Skill)cardRepresented;
			skillPanel.SetActive(true);
			var manaCost = menuCard ? thisCardAsSkill.manaCost : thisCardAsSkill.GetModifiedManaCost();
			// Skills without an active ability get their mana and uses badges hidden with alpha 0.
			// Their texts are still filled in.
			skillPanel.transform.Find("ManaImage").GetComponent<CanvasGroup>().alpha = thisCardAsSkill.activeAbility ? 1 : 0.0f;
			skillPanel.transform.Find("ManaImage/Text").GetComponent<Text>().text = manaCost.ToString();
			skillPanel.transform.Find("ManaImage/Text").GetComponent<Text>().color = menuCard ? Color.white : thisCardAsSkill.GetModifiedManaCost() < thisCardAsSkill.manaCost ? Color.green : thisCardAsSkill.GetModifiedManaCost() > thisCardAsSkill.manaCost ? Color.red : Color.white;
			var usesRemaining = menuCard ? thisCardAsSkill.initialUses : thisCardAsSkill.GetUsesRemaining();
			skillPanel.transform.Find("UsesImage").GetComponent<CanvasGroup>().alpha = thisCardAsSkill.activeAbility ? 1 : 0.0f;
			// Any value of -1 or lower shows "*", while 0 still shows as a number.
			skillPanel.transform.Find("UsesImage/Text").GetComponent<Text>().text = (usesRemaining > -1 ? usesRemaining.ToString() : "*");
			skillPanel.transform.Find("UsesImage/Text").GetComponent<Text>().color = usesRemaining > thisCardAsSkill.initialUses ? Color.green : usesRemaining < thisCardAsSkill.initialUses ? Color.red : Color.white;
			skillPanel.transform.Find("DescriptionText").GetComponent<Text>().text = thisCardAsSkill.GetCardDescription().ToString();
			skillPanel.transform.Find("MarkingsImage/CardNameText").GetComponent<Text>().text = thisCardAsSkill.GetCardName().ToString();
			skillPanel.transform.Find("CardMaskImage/CardImage").GetComponent<Image>().sprite = thisCardAsSkill.GetSprite();
		}
		else if (cardRepresented is Hero)
		{
			Hero thisCardAsHero = (Hero)cardRepresented;
			heroPanel.SetActive(true);
			heroPanel.transform.Find("ManaImage/Text").GetComponent<Text>().color = menuCard ? Color.white : thisCardAsHero.GetModifiedManaCost() < thisCardAsHero.manaCost ? Color.green : thisCardAsHero.GetModifiedManaCost() > thisCardAsHero.manaCost ? Color.red : Color.white;
			heroPanel.transform.Find("ManaImage/Text").GetComponent<Text>().text = menuCard ? thisCardAsHero.manaCost.ToString() : thisCardAsHero.GetModifiedManaCost().ToString();
			heroPanel.transform.Find("DescriptionText").GetComponent<Text>().text = thisCardAsHero.GetCardDescription().ToString();
			heroPanel.transform.Find("MarkingsImage/CardNameText").GetComponent<Text>().text = thisCardAsHero.GetCardName().ToString();
			heroPanel.transform.Find("CardMaskImage/CardImage").GetComponent<Image>().sprite = thisCardAsHero.GetSprite();
			var attack = menuCard ? thisCardAsHero.initialAttack : thisCardAsHero.GetCurrentAttackWithPrevention();
			heroPanel.transform.Find("MarkingsImage/AttackText").GetComponent<Text>().text = attack.ToString();
			heroPanel.transform.Find("MarkingsImage/AttackText").GetComponent<Text>().color = attack > thisCardAsHero.initialAttack ? Color.green : attack < thisCardAsHero.initialAttack ? Color.red : Color.white;
			var hp = menuCard ? thisCardAsHero.initialLife : thisCardAsHero.GetCurrentLife();
			// In Roguelike mode, the hero of the player's current deck shows its live life total
			// even on a menu card. It replaces the initialLife chosen above.
			if (GC().gameMode == GameMode.Roguelike && thisCardAsHero == MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero)
				hp = thisCardAsHero.GetCurrentLife();
			// In Campaign mode, menu heroes other than the one in the deck being built get their
			// life raised by balancingPercentage. With life 30 at 20 percent: 30 + RoundToInt(6) =
			// 36. RoundToInt sends .5 to the even integer, so 25 at 10 percent gives 27.
			if (GC().gameMode == GameMode.Campaign && menuCard && thisCardAsHero != GC().MS().heroMenu.deckBuilder.GetHeroDeck().hero)
			{
				hp += Mathf.RoundToInt(hp * GC().MS().heroMenu.balancingPercentage / 100f);
			}
			heroPanel.transform.Find("MarkingsImage/LifeText").GetComponent<Text>().text = hp.ToString();
			// Without this branch, the balancing bonus would colour Campaign-mode menu heroes green.
			if (GC().gameMode != GameMode.Campaign || !menuCard)
				heroPanel.transform.Find("MarkingsImage/LifeText").GetComponent<Text>().color = hp > thisCardAsHero.initialLife ? Color.green : (hp < thisCardAsHero.initialLife ? Color.red : Color.white);
			else
				heroPanel.transform.Find("MarkingsImage/LifeText").GetComponent<Text>().color = Color.white;
			// Armour follows the same rule as attack: base value on menu cards, GetCurrentArmor in
			// play, coloured against initialArmour.
			var armour = menuCard ? thisCardAsHero.initialArmour : thisCardAsHero.GetCurrentArmor();
			heroPanel.transform.Find("ArmorImage/Text").GetComponent<Text>().text = menuCard ? thisCardAsHero.initialArmour.ToString() : thisCardAsHero.GetCurrentArmor().ToString();
			heroPanel.transform.Find("ArmorImage/Text").GetComponent<Text>().color = armour > thisCardAsHero.initialArmour ? Color.green : armour < thisCardAsHero.initialArmour ? Color.red : Color.white;
		}
		else if (cardRepresented is Sigil)
		{
			Sigil thisCardAsSigil = (Sigil)cardRepresented;
			sigilPanel.SetActive(true);
			var manaCost = menuCard ? thisCardAsSigil.manaCost : thisCardAsSigil.GetModifiedManaCost();
			sigilPanel.transform.Find("ManaImage/Text").GetComponent<Text>().text = manaCost.ToString();
			sigilPanel.transform.Find("ManaImage/Text").GetComponent<Text>().color = menuCard ? Color.white : thisCardAsSigil.GetModifiedManaCost() < thisCardAsSigil.manaCost ? Color.green : thisCardAsSigil.GetModifiedManaCost() > thisCardAsSigil.manaCost ? Color.red : Color.white;
			var duration = menuCard ? thisCardAsSigil.initialDuration : thisCardAsSigil.GetTurnsRemaining();
			// The duration badge is hidden at 0 or below. Yet a duration of 0 still gets numeric
			// text, and only -1 or lower gets "*".
			sigilPanel.transform.Find("DurationImage").GetComponent<CanvasGroup>().alpha = duration > 0 ? 1 : 0.0f;
			sigilPanel.transform.Find("DurationImage/Text").GetComponent<Text>().text = (duration > -1 ? duration.ToString() : "*");
			sigilPanel.transform.Find("DurationImage/Text").GetComponent<Text>().color = duration > thisCardAsSigil.initialDuration ? Color.green : duration < thisCardAsSigil.initialDuration ? Color.red : Color.white;
			sigilPanel.transform.Find("DescriptionText").GetComponent<Text>().text = thisCardAsSigil.GetCardDescription().ToString();
			sigilPanel.transform.Find("MarkingsImage/CardNameText").GetComponent<Text>().text = thisCardAsSigil.GetCardName().ToString();
			sigilPanel.transform.Find("CardMaskImage/CardImage").GetComponent<Image>().sprite = thisCardAsSigil.GetSprite();
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		// Middle and right buttons are ignored here, in OnPointerUp and in OnPointerClick.
		if (eventData.button == PointerEventData.InputButton.Middle)
			return;
		if (eventData.button == PointerEventData.InputButton.Right)
			return;
		if (!displayOnly)
		{
			// In play, presses go to CS() for this card.
			CS().PlayerClickedDownOnCard(cardRepresented);
		}
		else
		{
			//dragging card to add to a deck
			if (MS().heroMenu.deckBuilder.isActiveAndEnabled)
				MS().heroMenu.deckBuilder.DraggingCard(cardRepresented, this);
			else if (MS().campaignMenu.craftingMenu.isActiveAndEnabled)
				MS().campaignMenu.craftingMenu.DraggingCard(cardRepresented);
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if (eventData.button == PointerEventData.InputButton.Middle)
			return;
		if (eventData.button == PointerEventData.InputButton.Right)
			return;
		// Releases are passed on only for in-game cards; menu drags are not ended from here.
		if (!displayOnly)
		{
			CS().PlayerClickedUpOnCard(cardRepresented);
		}
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		if (!displayOnly)
		{
			CS().PlayerEnteredCard(cardRepresented);
		}
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		if (!displayOnly)
		{
			CS().PlayerExitedCard(cardRepresented);
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (eventData.button == PointerEventData.InputButton.Middle)
			return;
		if (eventData.button == PointerEventData.InputButton.Right)
			return;

		// Unlike the other pointer handlers, this one also publishes for display-only cards. It
		// passes this canvas so subscribers know which view was clicked.
		GC().Bus.Publish<PlayerClickedOnCardEvent>(new PlayerClickedOnCardEvent(cardRepresented, this));
	}

	public void AnimateTo(Vector3 pos, Vector3 rot, Vector3 scale, float timing = 0.4f)
	{
		// Tweens restart only when position, rotation or scale is more than 0.01 off. Passing rot
		// through Quaternion.Euler(...).eulerAngles puts it in the same 0–360 form as the
		// transform, so -15 compares as 345.
		if (Vector3.Distance(transform.position, pos) > 0.01f || Vector3.Distance(transform.rotation.eulerAngles, Quaternion.Euler(rot).eulerAngles) > 0.01f || Vector3.Distance(transform.localScale, scale) > 0.01f)
		{
			// Tweens still running on this object are cancelled so they do not fight the new ones.
			LeanTween.cancel(gameObject);
			LeanTween.move(gameObject, pos, timing);
			LeanTween.rotate(gameObject, rot, timing);
			LeanTween.scale(gameObject, scale, timing);
		}
	}

	public void AnimateToHandPosition(bool smallHandSize, Vector3 pos)
	{
		// Spacing shrinks as the hand grows and is capped at 80. With 2 cards 210/2 = 105 gives
		// 80; with 7 cards it is 30. Small hands divide this by 3.
		float horizontalOffsetRatio = 210.0f / cardRepresented.controllingPlayer.cardsInHand.Count;
		horizontalOffsetRatio = Mathf.Min(horizontalOffsetRatio, 80);

		if (smallHandSize)
			horizontalOffsetRatio /= 3;

		// Count/2 is integer division before the 0.5f is subtracted. With 3 cards and spacing 70,
		// the shift is 70 × (1 − 0.5) = 35 to the left; 4 cards give 1.5 spacings.
		pos += Vector3.left * horizontalOffsetRatio * (cardRepresented.controllingPlayer.cardsInHand.Count / 2 - 0.5f);

		int zeroOffsetCardsInHand = cardRepresented.controllingPlayer.cardsInHand.IndexOf(cardRepresented);
		int inverseZeroOffsetCardsInHand = cardRepresented.controllingPlayer.cardsInHand.Count - 1 - zeroOffsetCardsInHand;
		// Tilt runs from about -15 to 15 degrees across the hand. With 3 cards, indices 0, 1 and 2
		// get -7.5, 0 and 7.5.
		float rotationOffsetRatio = 15f * ((zeroOffsetCardsInHand + 1) - ((cardRepresented.controllingPlayer.cardsInHand.Count + 1) / 2f)) / ((cardRepresented.controllingPlayer.cardsInHand.Count + 1) / 2f);
		float positiveOffsetRatio = Mathf.Abs(rotationOffsetRatio);
		// Player2's hand is mirrored: tilt flips, and the outer cards are raised instead of
		// lowered.
		if (cardRepresented.controllingPlayer == GC().player2)
		{
			rotationOffsetRatio = -rotationOffsetRatio;
			positiveOffsetRatio = -positiveOffsetRatio;
		}
		// Each card moves right by spacing × (Count − 1 − index), so index 0 ends up rightmost.
		// With 3 cards at 70 it sits at +105, and index 2 at -35. Outer cards drop by the absolute
		// tilt.
		Vector3 aimPos = pos + Vector3.right * horizontalOffsetRatio * (inverseZeroOffsetCardsInHand) + Vector3.down * positiveOffsetRatio;
		AnimateTo(aimPos, new Vector3(0, 0, rotationOffsetRatio), Vector3.one * (smallHandSize ? 0.3f : 0.9f), 0.4f);
		// Among cards under one parent, the first in hand gets the highest sibling index and so is
		// drawn over the cards to its left.
		transform.SetSiblingIndex(inverseZeroOffsetCardsInHand);
	}

	void OnHighlightsUpdated(UpdateHighlightingEvent gameEvent)
	{
		if (displayOnly)
			return;
		// The two target effects depend on positiveSourceEffect, so at most one of them is on for
		// a card.
		sourceHighlightEffect.SetActive(gameEvent.sourceCards.Contains(cardRepresented));
		targetHighlightEffect.SetActive(gameEvent.targetCards.Contains(cardRepresented) && !gameEvent.positiveSourceEffect);
		targetPositiveHighlightEffect.SetActive(gameEvent.targetCards.Contains(cardRepresented) && gameEvent.positiveSourceEffect);
	}


	void OnCardStatusChanged(CardStatusChangedEvent gameEvent)
	{
		if (displayOnly)
			return;
		// A matching status change redraws the card, so new costs, stats and the discard marker
		// show up.
		if (gameEvent.card == cardRepresented)
			RenderCard(cardRepresented);
	}
}
