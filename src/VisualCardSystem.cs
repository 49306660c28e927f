/*
 * Keeps the on-screen cards in step with game events and turns player 1's pointer input into game
 * events. Start subscribes handlers to GC().Bus, and those handlers create, move, hide or destroy
 * CardCanvas objects (hand and delay zone) and CardOnBoardCanvas objects (heroes, creatures,
 * weapons, skills, sigils). Every canvas made is recorded in one of two private lists, which the
 * Get...ForCard lookups search by cardRepresented. The press, hover and release callbacks track a
 * selected source card and the last hovered card, then decide whether a release casts, delays,
 * targets or only re-lays the hand. HighlightCards then publishes which cards can act or be
 * targeted.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VisualCardSystem : BaseGameSystem {

    [Tooltip("Prefab of the canvas shown for a card when it is in the hand.")]
    public GameObject cardCanvasPrefab;

    [Tooltip("Prefab of the canvas shown for a card when it is in play.")]
    public GameObject cardOnBoardCanvasPrefab;

    [Tooltip("The parent of all game objects.")]
    public Transform gameWorld;

    [Tooltip("The parent of all card canvases that are cards on the board.")]
    public Transform boardItems;

    [Tooltip("The parent of all card canvases for player 1.")]
    public Transform player1Hand;

    [Tooltip("The parent of all card canvases for player 2.")]
    public Transform player2Hand;

    [Tooltip("The parent of all delay zone card canvases.")]
    public Transform delayZoneCanvas;

    [Tooltip("The UI text that displays the resources available to player 1.")]
    public Text playerResources1;

    [Tooltip("The UI text that displays the resources available to player 2.")]
    public Text playerResources2;

    /// <summary>
    /// True lays player 1's hand out at PlayerSmallHandPos1 in RenderHandForPlayer. OnGameSetup,
    /// ShrinkHand and PlayerClickedBackground set it, and releasing on a hand card clears it.
    /// </summary>
    [Tooltip("Whether or not player 1's hand is shrunk down.")]
    public bool player1SmallHand = false;

    /// <summary>
    /// Set by PlayerClickedUpOnCard when a small hand is expanded, and reset by a LeanTween call
    /// 0.7 seconds later.
    /// </summary>
    [Tooltip("Whether or not player 1's hand is currently expanding.")]
    public bool player1HandExpanding = false;

    /// <summary>
    /// Set by PlayerEnteredCard and cleared by PlayerExitedCard; at release it is taken as the
    /// target of the selected source card.
    /// </summary>
    [Tooltip("The last card the mouse has entered.")]
    public Card cardLastEntered;

    /// <summary>
    /// Set only when a press picks a card that needs a target. It is cleared at the start of every
    /// press and at the end of every release, and HighlightCards narrows its results while it is
    /// set.
    /// </summary>
    [Tooltip("The card that the player has clicked on.")]
    public Card sourceCard;

    [Tooltip("The default animation for a character death.")]
    public GameObject defaultCharacterDeathAnimation;

    [Tooltip("The animation played when a card improves a character in play.")]
    public GameObject positiveEffectAnimationPrefab;

    [Tooltip("The animation played when a card harms a character in play.")]
    public GameObject negativeEffectAnimationPrefab;

    [Tooltip("The prefab shown when the player clicks down on a card without enough mana to cast it.")]
    public GameObject noManaPrompt;

    [Tooltip("The image for the board.")]
    public Image boardImage;

    /// <summary>
    /// Holds every live on-board canvas so GetCardOnBoardCanvasForCard can find it. Entries are
    /// removed before a delayed Destroy, so lookups stop returning a canvas that is fading out.
    /// </summary>
    private List<CardOnBoardCanvas> allCardOnBoardCanvases = new List<CardOnBoardCanvas>();

    /// <summary>
    /// Hand and delay-zone canvases, searched by GetCardCanvasForCard. A cast hides its canvas but
    /// leaves it in this list.
    /// </summary>
    private List<CardCanvas> allCardCanvases = new List<CardCanvas>();

    /// <summary>
    /// GetFXForDamageType reads element (int)damageType + 1, and element 0 is the fallback for any
    /// value past the end.
    /// </summary>
    [Tooltip("A list of effects that are played when a card harms a character. This list corresponds to DamageTypes.")]
    public List<GameObject> damageFXPrefabs = new List<GameObject>();

    [Tooltip("A list of the board images the player can choose between.")]
    public List<Sprite> boardImages = new List<Sprite>();

    [Tooltip("A list of the card back images the player can choose between.")]
    public List<Sprite> cardBackImages = new List<Sprite>();

    /// <summary>
    /// Index into cardBackImages. It starts at 0 and OnGameSetup advances it before each game, so
    /// with three images the first game uses index 1.
    /// </summary>
    private int currentCardBack;

    /// <summary>
    /// Screen position of a press on an unaffordable card; Update measures drag distance from it.
    /// </summary>
    private Vector2 initialTouchPos;

    /// <summary>
    /// True from a press on a card player 1 cannot afford until the prompt fires or the button is
    /// released, so the prompt shows at most once per press.
    /// </summary>
    private bool noManaCardBeingDragged = false;

    [Tooltip("The animation played when a player taps on the background.")]
    public GameObject tapEffectPrefab;

    [Tooltip("The explosion played when a hero dies.")]
    public GameObject heroDeathEffectPrefab;

    /// <summary>
    /// All state changes this class draws arrive through these subscriptions. That includes
    /// CardCastEvent, which this class also publishes on release, so a cast made by drag-and-drop
    /// hides its own hand canvas through OnCardCast.
    /// </summary>
    void Start() {
        GC().Bus.Subscribe<GameStartedEvent>(OnGameStarted);
        GC().Bus.Subscribe<GameEndedEvent>(OnGameEnded);
        GC().Bus.Subscribe<SetupGameEvent>(OnGameSetup);
        GC().Bus.Subscribe<CardDrawnEvent>(OnCardDrawn);
        GC().Bus.Subscribe<CardReturnedToHandEvent>(OnCardReturnedToHand);
        GC().Bus.Subscribe<ResourcesChangedEvent>(OnResourcesRefreshed);
        GC().Bus.Subscribe<CardCastEvent>(OnCardCast);
        GC().Bus.Subscribe<CardRemovedFromHandEvent>(OnCardRemovedFromHand);
        GC().Bus.Subscribe<CardRemovedFromDelayZoneEvent>(OnCardRemoveFromDelayZone);
        GC().Bus.Subscribe<CreatureSummonedEvent>(OnCreatureSummoned);
        GC().Bus.Subscribe<WeaponEquippedEvent>(OnWeaponEquipped);
        GC().Bus.Subscribe<SkillEquippedEvent>(OnSkillEquipped);
        GC().Bus.Subscribe<CardDestroyedEvent>(OnCardDestroyed);
        GC().Bus.Subscribe<CardDiscardedEvent>(OnCardDiscarded);
        GC().Bus.Subscribe<CharacterAttacksEvent>(OnCharacterAttacks);
        GC().Bus.Subscribe<CharacterDamagedEvent>(OnCharacterDamaged);
        GC().Bus.Subscribe<CardRemovedFromBoardEvent>(OnCardRemovedFromBoard);
        GC().Bus.Subscribe<SigilInscribedEvent>(OnSigilInscribed);
        GC().Bus.Subscribe<CardPutIntoDelayZoneEvent>(OnCardPutIntoDelayZone);
    }

    /// <summary>
    /// A press on an unaffordable card counts as a drag once the pointer moves more than a
    /// fifteenth of the screen height from the press point: at 1080 pixels tall, that is 72 pixels.
    /// </summary>
    private void Update() {
        if(noManaCardBeingDragged && initialTouchPos != Vector2.zero) {
            if(Vector2.Distance(initialTouchPos, Input.mousePosition) > Screen.height / 15f) {
                AudioCon().PlaySound("Error");
                noManaPrompt.SetActive(true);
                // Cancelling first drops any pending hide call, so repeated triggers restart the
                // 3-second timer instead of hiding the prompt early.
                LeanTween.cancel(noManaPrompt);
                LeanTween.delayedCall(noManaPrompt, 3f, () => { noManaPrompt.SetActive(false); });
                // The resources panel pulse starts only when nothing is tweening that object, so
                // repeated triggers do not stack scale tweens.
                if(!LeanTween.isTweening(playerResources1.transform.parent.gameObject)) {
                    LeanTween.scale(playerResources1.transform.parent.gameObject, Vector3.one * 0.5f, 0.4f).setLoopPingPong(3).setEaseOutSine();
                }
                // Clearing the flag here means a single press plays the error sound and prompt
                // once, however far the pointer keeps moving.
                noManaCardBeingDragged = false;
            }
        }

        // Runs on every left-button release anywhere on screen. The effect is placed 5 units along
        // forward from the converted point and destroyed after 1.5 seconds.
        if(Input.GetMouseButtonUp(0)) {
            Destroy(Instantiate(tapEffectPrefab, MS().GetCamera().ScreenToWorldPoint(Input.mousePosition) + (Vector3.forward * 5), Quaternion.identity), 1.5f);
        }
    }

    /// <summary>
    /// Destroy is deferred by Unity to the end of the frame, but both lists are cleared at once, so
    /// every lookup returns null immediately afterwards. Card back index and hand size are left for
    /// OnGameSetup.
    /// </summary>
    public void ResetGame() {
        foreach(CardOnBoardCanvas boardCanvas in allCardOnBoardCanvases) {
            Destroy(boardCanvas.gameObject);
        }
        allCardOnBoardCanvases.Clear();
        foreach(CardCanvas cardCanvas in allCardCanvases) {
            Destroy(cardCanvas.gameObject);
        }
        allCardCanvases.Clear();
        sourceCard = null;
        noManaCardBeingDragged = false;
    }

    /// <summary>
    /// Advances the card back cyclically. With three images the index goes 0 to 1, and from 2 it
    /// goes to 3, which equals Count and becomes 0.
    /// </summary>
    private void OnGameSetup(SetupGameEvent gameEvent) {
        currentCardBack++;

        if(currentCardBack == cardBackImages.Count) {
            currentCardBack = 0;
        }

        // Each game begins with player 1's hand shrunk; the first release on a hand card expands
        // it.
        player1SmallHand = true;
        DrawP2Resources();
        DrawP1Resources();

        // gameEvent.boardInt must be a valid index into boardImages, or the list indexer throws.
        boardImage.sprite = boardImages[gameEvent.boardInt];

        noManaPrompt.SetActive(false);
    }

    /// <summary>
    /// Heroes get board canvases only here, after setup, so OnGameSetup never touches them.
    /// </summary>
    private void OnGameStarted(GameStartedEvent gameEvent) {
        CreateHeroForPlayer(GC().player1);
        CreateHeroForPlayer(GC().player2);
    }

    void DrawP2Resources() {
        // Shows current over maximum resources, e.g. "3/5" when 3 of 5 remain this turn.
        playerResources2.text = GC().player2.GetResourcesThisTurn().ToString() + "/" + GC().player2.GetMaxResourcesThisTurn().ToString();
    }

    void DrawP1Resources() {
        playerResources1.text = GC().player1.GetResourcesThisTurn().ToString() + "/" + GC().player1.GetMaxResourcesThisTurn().ToString();
    }

    /// <summary>
    /// Any player other than player 1 is drawn in player 2's text.
    /// </summary>
    private void OnResourcesRefreshed(ResourcesChangedEvent gameEvent) {
        if(gameEvent.player == GC().player1) {
            DrawP1Resources();
        }
        else {
            DrawP2Resources();
        }
    }

    /// <summary>
    /// Heroes call AnimateToBoardPosition with true, while creatures laid out by
    /// RenderCardsOnBoardForPlayer use false.
    /// </summary>
    private void CreateHeroForPlayer(Player player) {
        GameObject heroCanvas = Instantiate(cardOnBoardCanvasPrefab, boardItems);
        heroCanvas.name = "COBC - " + player.GetHero().GetCardName();
        CardOnBoardCanvas cardCanvas = heroCanvas.GetComponent<CardOnBoardCanvas>();
        cardCanvas.RenderCard(player.GetHero());
        allCardOnBoardCanvases.Add(cardCanvas);
        cardCanvas.AnimateToBoardPosition(true);
    }

    /// <summary>
    /// Decides whether a press starts a drag, the path for cards that enter play without a target.
    /// Only player 1's cards qualify; skills and heroes never reach a true branch.
    /// </summary>
    public bool CanDragCard(Card card) {
        if(card.controllingPlayer != GC().player1) {
            return false;
        }

        // A delayed card whose ability needs a target must be aimed through CanSelectSourceCard
        // instead, so dragging it is refused before the type checks.
        if (card.GetDelayedAbility() != null && card.controllingPlayer.delayedCard == card && card.GetDelayedAbility().requiresTarget) {
            return false;
        }

        // A Castable drags only when it needs no target; a targeted Castable is picked up as a
        // source card instead.
        if (card is Castable && !((Castable)card).RequiresATarget() && ((Castable)card).CanBeCastThisTurn()) {
            return true;
        }

        if (card is Weapon && ((Weapon)card).CanBeCastThisTurn()) {
            return true;
        }

        if(card is Creature && ((Creature)card).CanBeCastThisTurn()) {
            return true;
        }

        if(card is Sigil && ((Sigil)card).CanBeCastThisTurn()) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Decides whether a press selects a card as the source of an aimed action: attackers, targeted
    /// castables and skills, and player 1's targeted delayed card.
    /// </summary>
    public bool CanSelectSourceCard(Card card) {
        if (card.controllingPlayer != GC().player1) {
            return false;
        }

        if (card is Hero && ((Hero)card).CanAttackThisTurn()) {
            return true;
        }

        if(card is Creature && ((Creature)card).CanAttackThisTurn()) {
            return true;
        }

        if(card is Castable && ((Castable)card).RequiresATarget() && ((Castable)card).CanBeCastThisTurn()) {
            return true;
        }

        if (card is Skill && ((Skill)card).RequiresATarget() && ((Skill)card).CanBeCastThisTurn()) {
            return true;
        }

        // A delayed targeted ability becomes usable only in a later round than the one it was
        // delayed in: delayed in round 3, selectable from round 4.
        if (card.GetDelayedAbility() != null && card.controllingPlayer.delayedCard == card && card.GetDelayedAbility().requiresTarget && card.controllingPlayer.roundDelayed < GC().GetCurrentRound()) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only the current player's cards may be delayed, each player holds at most one delayed card,
    /// and skills and heroes are excluded.
    /// </summary>
    private bool CanCardBePutIntoDelayedZone(Card card) {
        if (card.controllingPlayer != GC().GetCurrentPlayer()) {
            return false;
        }

        if (card.controllingPlayer.delayedCard != null) {
            return false;
        }

        if (card is Skill || card is Hero) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// With a null sourceCard every type test fails and the last branch is guarded by a null check,
    /// so HighlightCards gets no targets when nothing is selected.
    /// </summary>
    private bool CanSelectTargetCard(Card sourceCard, Card targetCard) {

        // Only characters that are in play can ever be targets, whatever the source.
        if(!(targetCard is Character)) {
            return false;
        }

        if(!((Character)targetCard).IsInPlay()) {
            return false;
        }

        if(sourceCard is Character && ((Character)sourceCard).CanAttackThisTurn() && targetCard is Character && ((Character)targetCard).CanBeAttackedBy((Character)sourceCard)) {
            return true;
        }

        if (sourceCard is Castable && ((Castable)sourceCard).CanTargetCard(targetCard)) {
            return true;
        }

        if (sourceCard is Skill && ((Skill)sourceCard).CanTargetCard(targetCard)) {
            return true;
        }

        if (sourceCard != null && sourceCard.GetDelayedAbility() != null && sourceCard.controllingPlayer.delayedCard == sourceCard && sourceCard.GetDelayedAbility().requiresTarget && sourceCard.GetDelayedAbility().CanTargetCard(targetCard)) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Collapses player 1's hand if it is expanded and re-lays it; does nothing when it is already
    /// small.
    /// </summary>
    public void ShrinkHand() {
        if (!player1SmallHand) {
            player1SmallHand = !player1SmallHand;
            RenderHandForPlayer(GC().player1);
        }
    }

    /// <summary>
    /// Checks run in a fixed order (drag, then source selection, then the no-mana check), so a card
    /// matching an earlier test never reaches a later one.
    /// </summary>
    public void PlayerClickedDownOnCard(Card card) {
        if (GC().GetGameState() != GameState.Playing) {
            return;
        }

        // Clearing first ensures a selection from an earlier press never survives into this one.
        sourceCard = null;

        // Acts only on player 1's own turn, on player 1's own cards, and while no triggers are on
        // the stack.
        if(card.controllingPlayer == GC().GetCurrentPlayer() && GC().player1 == card.controllingPlayer && !GC().TriggersOnStack()) {
            if(CanDragCard(card)) {
                GC().Bus.Publish<BeginDraggingCardEvent>(new BeginDraggingCardEvent(card));
            } else if(CanSelectSourceCard(card)) {
                GC().Bus.Publish<BeginSourceCardEvent>(new BeginSourceCardEvent(card));
                sourceCard = card;
                HighlightCards();
            } else if((GC().player1.cardsInHand.Contains(card) && !player1SmallHand) || GC().player1.skills.Contains(card)) {
                // For example, a modified cost of 4 against 3 available resources arms the drag
                // watch in Update.
                if(card.GetModifiedManaCost() > GC().player1.GetResourcesThisTurn() && GC().player1 == GC().GetCurrentPlayer()) {
                    noManaCardBeingDragged = true;
                    initialTouchPos = Input.mousePosition;
                }
            }
        }
    }

    /// <summary>
    /// Raycasting with a zero direction returns every 2D collider under the point, so this is true
    /// when a collider on Player1DelayZone is under the cursor. Player 2's zone is never tested.
    /// </summary>
    private bool IsCursorInDragZone() {
        GameObject delayZone = delayZoneCanvas.Find("Player1DelayZone").gameObject;
        Vector2 mousePos = MS().GetCamera().ScreenToWorldPoint(Input.mousePosition);
        RaycastHit2D[] raycastHits = Physics2D.RaycastAll(mousePos, Vector2.zero);
        for (int i = 0; i < raycastHits.Length; i++) {
            if (raycastHits[i].collider.gameObject == delayZone) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The first block settles what the release does, the second expands or shrinks player 1's
    /// hand, and the last lines clear press state and refresh highlighting.
    /// </summary>
    public void PlayerClickedUpOnCard(Card card) { 
        if(GC().GetGameState() == GameState.Playing && card.controllingPlayer == GC().GetCurrentPlayer() && GC().player1 == card.controllingPlayer) {
            if(CanDragCard(card)) {
                // EndDraggingCardEvent is published before the outcome is chosen, so listeners see
                // the drag end whether the card is cast, delayed or sent back.
                GC().Bus.Publish<EndDraggingCardEvent>(new EndDraggingCardEvent(card));
                if(IsCursorInDragZone()) {
                    if(CanCardBePutIntoDelayedZone(card)) {
                        GC().Bus.Publish<PlayerPutCardIntoDelayZoneEvent>(new PlayerPutCardIntoDelayZoneEvent(card));
                    } else {
                        RenderHandForPlayer(card.controllingPlayer);
                    }
                } else {
                    // A dragged card is cast only if its canvas was released above world y -60;
                    // lower releases animate the hand back into place.
                    if (GetCardCanvasForCard(card).transform.position.y > -60f) {
                        GC().Bus.Publish<CardCastEvent>(new CardCastEvent(card));
                    } else {
                        RenderHandForPlayer(card.controllingPlayer);
                    }
                }
            } else if(sourceCard && CanSelectSourceCard(card)) {
                // A source card dropped on player 1's delay zone is delayed instead of aimed, if
                // the delay rules allow it.
                if(IsCursorInDragZone() && CanCardBePutIntoDelayedZone(card)) {
                    GC().Bus.Publish<PlayerPutCardIntoDelayZoneEvent>(new PlayerPutCardIntoDelayZoneEvent(card));
                } else {
                    // The target is whatever card the pointer is over at release; releasing over
                    // empty space takes no action beyond ending the selection.
                    if(cardLastEntered != null && CanSelectTargetCard(card, cardLastEntered)) {
                        GC().player1.CardTargetACard(card, cardLastEntered);
                    }
                }
                // Published whether or not a target was taken, so the aiming state always ends on
                // release.
                GC().Bus.Publish<EndSourceCardEvent>(new EndSourceCardEvent(card));
            }
        }

        // Releasing on one of player 1's hand cards expands a small hand. Releasing on any other
        // card, including a board card, shrinks it.
        if(card.controllingPlayer == GC().player1 && card.controllingPlayer.cardsInHand.Contains(card)) {
            if(player1SmallHand) {
                player1SmallHand = !player1SmallHand;
                RenderHandForPlayer(GC().player1);
                player1HandExpanding = true;
                // player1HandExpanding stays true for 0.7 seconds after expanding.
                LeanTween.delayedCall(0.7f, () => { player1HandExpanding = false; });
            }
        } else {
            ShrinkHand();
        }

        // Reset after every release, including ones outside the Playing state, so no selection or
        // no-mana watch carries into the next press.
        noManaCardBeingDragged = false;
        sourceCard = null;
        HighlightCards();
    }
    
    public void PlayerEnteredCard(Card card) {
        cardLastEntered = card;
    }

    public void PlayerExitedCard(Card card) {
        // Clears the hover regardless of which card was exited.
        cardLastEntered = null;
    }

    /// <summary>
    /// Linear search returning the first canvas for the card, or null if none is tracked.
    /// </summary>
    public CardOnBoardCanvas GetCardOnBoardCanvasForCard(Card card) {
        foreach(CardOnBoardCanvas cardCanvas in allCardOnBoardCanvases) {
            if(cardCanvas.cardRepresented == card) {
                return cardCanvas;
            }
        }
        return null;
    }

    /// <summary>
    /// Linear search returning the first match, or null. RenderHandForPlayer dereferences the
    /// result unchecked, so every card in a hand must already have a canvas.
    /// </summary>
    public CardCanvas GetCardCanvasForCard(Card card) {
        foreach (CardCanvas cardCanvas in allCardCanvases) {
            if (cardCanvas.cardRepresented == card) {
                return cardCanvas;
            }
        }
        return null;
    }

    /// <summary>
    /// The card back is assigned before RenderCard. Adding the canvas before re-laying the hand
    /// lets the lookup in RenderHandForPlayer find the new card.
    /// </summary>
    private void CreateHandCard(Card card) {
        GameObject cardCanvasObject = Instantiate(cardCanvasPrefab, (card.controllingPlayer == GC().player1) ? player1Hand : player2Hand);
        cardCanvasObject.name = "CC - " + card.GetCardName();
        CardCanvas cardCanvas = cardCanvasObject.GetComponent<CardCanvas>();
        cardCanvas.cardBackSprite = GetCurrentCardBack();
        cardCanvas.RenderCard(card);
        allCardCanvases.Add(cardCanvas);
        RenderHandForPlayer(card.controllingPlayer);
    }

    private void OnCardDrawn(CardDrawnEvent gameEvent) {
        CreateHandCard(gameEvent.card);
    }

    private void OnCardReturnedToHand(CardReturnedToHandEvent gameEvent) {
        CreateHandCard(gameEvent.card);
    }

    /// <summary>
    /// Only hides the canvas; it stays in allCardCanvases until a later removal event destroys it.
    /// </summary>
    private void OnCardCast(CardCastEvent gameEvent) {
        CardCanvas cardCanvas = GetCardCanvasForCard(gameEvent.card);
        if(cardCanvas) {
            cardCanvas.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Removes and destroys the canvas, then re-lays the rest of that player's hand.
    /// </summary>
    private void OnCardRemovedFromHand(CardRemovedFromHandEvent gameEvent) {
        CardCanvas cardCanvas = GetCardCanvasForCard(gameEvent.card);
        if(cardCanvas) {
            allCardCanvases.Remove(cardCanvas);
            Destroy(cardCanvas.gameObject);
            RenderHandForPlayer(gameEvent.card.controllingPlayer);
        }
    }

    /// <summary>
    /// Delay-zone canvases sit outside the hand, so no hand layout is redone here.
    /// </summary>
    private void OnCardRemoveFromDelayZone(CardRemovedFromDelayZoneEvent gameEvent) {
        CardCanvas cardCanvas = GetCardCanvasForCard(gameEvent.card);
        if(cardCanvas) {
            allCardCanvases.Remove(cardCanvas);
            Destroy(cardCanvas.gameObject);
        }
    }

    /// <summary>
    /// Player 2's hand is always drawn small at PlayerSmallHandPos2, while player 1's follows
    /// player1SmallHand. Every hand card gets the same anchor and size flag.
    /// </summary>
    private void RenderHandForPlayer(Player player) {
        Vector3 handPos = Vector3.zero;
        bool isSmall = false;
        if(player == GC().player1) {
            if(player1SmallHand) {
                handPos = gameWorld.Find("PlayerSmallHandPos1").position;
                isSmall = true;
            } else {
                handPos = gameWorld.Find("PlayerLargeHandPos1").position;
                isSmall = false;
            }
        } else {
            handPos = gameWorld.Find("PlayerSmallHandPos2").position;
            isSmall = true;
        }
        for(int i = 0; i < player.cardsInHand.Count; i++) {
            GetCardCanvasForCard(player.cardsInHand[i]).AnimateToHandPosition(isSmall, handPos);
        }

        // A delayed card's CardCanvas is moved back to its owner's delay zone on each layout;
        // without a canvas the move is skipped.
        if (player.delayedCard != null) {
            CardCanvas delayedCardCanvas = GetCardCanvasForCard(player.delayedCard);
            if(delayedCardCanvas != null) {
                delayedCardCanvas.AnimateTo(gameWorld.Find("DelayZoneCanvas/Player" + ((player.delayedCard.controllingPlayer == GC().player1) ? "1" : "2") + "DelayZone").position, Vector3.zero, delayedCardCanvas.transform.localScale);
            }
        }
    }

    /// <summary>
    /// Skills are drawn at 0.7 scale in numbered slots using the 1-based list index: the first
    /// skill of player 1 goes to Player1SkillPos1.
    /// </summary>
    private void OnSkillEquipped(SkillEquippedEvent gameEvent) {
        GameObject skillCanvasObject = Instantiate(cardOnBoardCanvasPrefab, boardItems);
        skillCanvasObject.transform.localScale = Vector3.one * 0.7f;
        skillCanvasObject.name = "COBC - " + gameEvent.card.GetCardName();
        CardOnBoardCanvas cardCanvas = skillCanvasObject.GetComponent<CardOnBoardCanvas>();
        cardCanvas.RenderCard(gameEvent.card);
        allCardOnBoardCanvases.Add(cardCanvas);
        cardCanvas.AnimateTo(gameWorld.Find("Player" + ((gameEvent.card.controllingPlayer == GC().player1) ? "1" : "2") + "SkillPos" + (gameEvent.card.controllingPlayer.skills.IndexOf(gameEvent.card) + 1)).position, Vector3.zero, skillCanvasObject.transform.localScale, LeanTweenType.easeOutSine);
    }

    /// <summary>
    /// Adds the canvas first so RenderSigilsForPlayer can find it, then re-lays every sigil of that
    /// player and announces a status change for its hero.
    /// </summary>
    private void OnSigilInscribed(SigilInscribedEvent gameEvent) {
        GameObject sigilCanvasObject = Instantiate(cardOnBoardCanvasPrefab, boardItems);
        sigilCanvasObject.transform.localScale = Vector3.one * 0.7f;
        sigilCanvasObject.name = "COBC - " + gameEvent.card.GetCardName();
        CardOnBoardCanvas cardCanvas = sigilCanvasObject.GetComponent<CardOnBoardCanvas>();
        cardCanvas.RenderCard(gameEvent.card);
        allCardOnBoardCanvases.Add(cardCanvas);
        RenderSigilsForPlayer(gameEvent.player);
        GC().Bus.Publish<CardStatusChangedEvent>(new CardStatusChangedEvent(gameEvent.card.controllingPlayer.GetHero()));
    }

    /// <summary>
    /// Sigils fan out from PlayerSigilPos1 to the right or from PlayerSigilPos2 to the left, 40
    /// units apart. Index 2 sits 80 units right for player 1 and 80 units left for player 2.
    /// </summary>
    private void RenderSigilsForPlayer(Player player) {
        foreach(Sigil sigilOnBoard in player.sigilsInPlay) {
            Vector3 sigilPos = gameWorld.Find("PlayerSigilPos" + (player == GC().player1 ? "1" : "2")).position;
            sigilPos += (Vector3.right * (player == GC().player1? 1 : -1) * player.sigilsInPlay.IndexOf(sigilOnBoard) * 40f);
            // Each sigil in play must have a tracked board canvas, since the result is used
            // without a null check.
            CardOnBoardCanvas cardCanvas = GetCardOnBoardCanvasForCard(sigilOnBoard);
            cardCanvas.AnimateTo(sigilPos, Vector3.zero, cardCanvas.transform.localScale, LeanTweenType.easeOutSine);
        }
    }

    /// <summary>
    /// Each player has a single weapon position, so an equipped weapon's canvas goes to the same
    /// spot at 0.7 scale.
    /// </summary>
    private void OnWeaponEquipped(WeaponEquippedEvent gameEvent) {
        GameObject weaponCanvasObject = Instantiate(cardOnBoardCanvasPrefab, boardItems);
        weaponCanvasObject.transform.localScale = Vector3.one * 0.7f;
        weaponCanvasObject.name = "COBC - " + gameEvent.card.GetCardName();
        CardOnBoardCanvas cardCanvas = weaponCanvasObject.GetComponent<CardOnBoardCanvas>();
        cardCanvas.RenderCard(gameEvent.card);
        allCardOnBoardCanvases.Add(cardCanvas);
        cardCanvas.AnimateTo(gameWorld.Find("PlayerWeaponPos" + ((gameEvent.card.controllingPlayer == GC().player1) ? "1" : "2")).position, Vector3.zero, weaponCanvasObject.transform.localScale, LeanTweenType.easeOutSine);
        GC().Bus.Publish<CardStatusChangedEvent>(new CardStatusChangedEvent(gameEvent.card.controllingPlayer.GetHero()));
    }

    /// <summary>
    /// A delay-zone card gets its own small CardCanvas at 0.3 scale under boardItems. It uses the
    /// next card back rather than the current one and is tracked in allCardCanvases.
    /// </summary>
    private void OnCardPutIntoDelayZone(CardPutIntoDelayZoneEvent gameEvent) {
        GameObject cardCanvasObject = Instantiate(cardCanvasPrefab, boardItems);
        cardCanvasObject.transform.localScale = Vector3.one * .3f;
        cardCanvasObject.name = "CC - " + gameEvent.card.GetCardName();
        CardCanvas cardCanvas = cardCanvasObject.GetComponent<CardCanvas>();
        cardCanvas.cardBackSprite = GetNextCardBack();
        cardCanvas.RenderCard(gameEvent.card);
        allCardCanvases.Add(cardCanvas);
        cardCanvas.AnimateTo(gameWorld.Find("DelayZoneCanvas/Player" + ((gameEvent.card.controllingPlayer == GC().player1) ? "1" : "2") + "DelayZone").position, Vector3.zero, cardCanvas.transform.localScale);
    }

    /// <summary>
    /// Both kinds of canvas are hidden at once and destroyed after 0.4 seconds. They are removed
    /// from the lists immediately, so the layouts that follow skip them.
    /// </summary>
    private void OnCardDestroyed(CardDestroyedEvent gameEvent) {
        CardCanvas cardCanvas = GetCardCanvasForCard(gameEvent.card);
        if(cardCanvas) {
            allCardCanvases.Remove(cardCanvas);
            foreach(Transform child in cardCanvas.transform) {
                child.gameObject.SetActive(false);
            }
            Destroy(cardCanvas.gameObject, .4f);
        }

        CardOnBoardCanvas boardCanvas = GetCardOnBoardCanvasForCard(gameEvent.card);
        if(boardCanvas) {
            // A hero's board canvas stays in place; a camera shake and explosion play instead.
            if(!(boardCanvas.cardRepresented is Hero)) {
                allCardOnBoardCanvases.Remove(boardCanvas);
                foreach(Transform child in boardCanvas.transform) {
                    child.gameObject.SetActive(false);
                }
                Destroy(boardCanvas.gameObject, .4f);
            }
            else {
                MS().gameCamera.GetComponent<CameraShake>().Shake(.7f, 8f);
                Destroy(Instantiate(heroDeathEffectPrefab, boardCanvas.transform.position, Quaternion.identity), 3f);
            }

            // The remaining creatures and sigils are re-laid to close the gap, and a death
            // animation plays at the old canvas position for 3 seconds.
            RenderCardsOnBoardForPlayer(gameEvent.card.controllingPlayer);
            RenderSigilsForPlayer(gameEvent.card.controllingPlayer);
           
            Destroy(Instantiate(defaultCharacterDeathAnimation, boardCanvas.transform.position, Quaternion.identity), 3f);
        }
    }

    /// <summary>
    /// Same removal as a destruction but with no hero case and no death animation; board layouts
    /// are redone only if a board canvas existed.
    /// </summary>
    private void OnCardDiscarded(CardDiscardedEvent gameEvent) {
        CardCanvas cardCanvas = GetCardCanvasForCard(gameEvent.card);
        if (cardCanvas) {
            allCardCanvases.Remove(cardCanvas);
            foreach (Transform child in cardCanvas.transform) {
                child.gameObject.SetActive(false);
            }
            Destroy(cardCanvas.gameObject, .4f);
        }

        CardOnBoardCanvas boardCanvas = GetCardOnBoardCanvasForCard(gameEvent.card);
        if(boardCanvas) {
            allCardOnBoardCanvases.Remove(boardCanvas);
            foreach (Transform child in boardCanvas.transform) {
                child.gameObject.SetActive(false);
            }
            Destroy(boardCanvas.gameObject, .4f);

            RenderCardsOnBoardForPlayer(gameEvent.card.controllingPlayer);
            RenderSigilsForPlayer(gameEvent.card.controllingPlayer);
        }
    }

    /// <summary>
    /// Only board canvases are handled; the card's hand canvas, if any, is left alone.
    /// </summary>
    private void OnCardRemovedFromBoard(CardRemovedFromBoardEvent gameEvent) {
        CardOnBoardCanvas boardCanvas = GetCardOnBoardCanvasForCard(gameEvent.card);
        if (boardCanvas) {
            allCardOnBoardCanvases.Remove(boardCanvas);
            foreach (Transform child in boardCanvas.transform) {
                child.gameObject.SetActive(false);
            }
            Destroy(boardCanvas.gameObject, .4f);
            RenderCardsOnBoardForPlayer(gameEvent.card.controllingPlayer);
            RenderSigilsForPlayer(gameEvent.card.controllingPlayer);
        }
    }

    /// <summary>
    /// The whole board row is re-laid so existing creatures make room for the new one.
    /// </summary>
    private void OnCreatureSummoned(CreatureSummonedEvent gameEvent) {
        GameObject creatureCanvas = Instantiate(cardOnBoardCanvasPrefab, boardItems);
        creatureCanvas.name = "COBC - " + gameEvent.creature.GetCardName();
        CardOnBoardCanvas cardCanvas = creatureCanvas.GetComponent<CardOnBoardCanvas>();
        cardCanvas.RenderCard(gameEvent.creature);
        allCardOnBoardCanvases.Add(cardCanvas);
        RenderCardsOnBoardForPlayer(gameEvent.creature.controllingPlayer);
    }

    private void OnCharacterAttacks(CharacterAttacksEvent gameEvent) {

    }

    /// <summary>
    /// Each card in cardsInPlay must have a tracked board canvas, or the unchecked call throws.
    /// </summary>
    public void RenderCardsOnBoardForPlayer(Player player) {
        for (int i = 0; i < player.cardsInPlay.Count; i++) {
            CardOnBoardCanvas cardCanvas = GetCardOnBoardCanvasForCard(player.cardsInPlay[i]);
            cardCanvas.AnimateToBoardPosition(false);
        }
    }

    /// <summary>
    /// The background event is published before the hand shrinks, whatever the hand's state.
    /// </summary>
    public void PlayerClickedBackground() {
        GC().Bus.Publish<PlayerClickedOnBackgroundEvent>(new PlayerClickedOnBackgroundEvent());
        if(!player1SmallHand) {
            player1SmallHand = !player1SmallHand;
            RenderHandForPlayer(GC().player1);
        }
    }

    /// <summary>
    /// Waits 3.8 seconds before publishing GameExitedEvent, passing the end-of-game results through
    /// unchanged.
    /// </summary>
    private void OnGameEnded(GameEndedEvent gameEvent) {
        LeanTween.delayedCall(3.8f, ()=> {
            GC().Bus.Publish<GameExitedEvent>(new GameExitedEvent(gameEvent.p1win, gameEvent.rounds, gameEvent.surrendered, gameEvent.lifeDifference, gameEvent.heroLife));
        });
    }

    /// <summary>
    /// Builds the lists of cards that can act and cards that can be targeted, then publishes them.
    /// When a source is selected, only it (plus a usable delayed card) counts as a source, and
    /// targets are judged against it.
    /// </summary>
    public void HighlightCards() {
        List<Card> sourceCards = new List<Card>();
        List<Card> targetCards = new List<Card>();
        if(sourceCard != null) {
            sourceCards.Add(sourceCard);
        }
        // player1's delayed card is added even while a source is selected, so if it is the
        // selected source it is listed twice.
        if(GC().player1.delayedCard != null) {
            if(CanDragCard(GC().player1.delayedCard) || CanSelectSourceCard(GC().player1.delayedCard)) {
                sourceCards.Add(GC().player1.delayedCard);
            }
        }
        
        foreach(Card card in GC().player1.cardsInHand) {
            if(CanDragCard(card) || CanSelectSourceCard(card)) {
                if(sourceCard == null) {
                    sourceCards.Add(card);
                }
            }
        }
        // Player 1's own characters are tested as targets as well, so abilities aimed at friendly
        // cards can highlight them.
        foreach(Card card in GC().player1.cardsInPlay) {
            if(CanSelectSourceCard(card) && sourceCard == null) {
                sourceCards.Add(card);
            }
            if(CanSelectTargetCard(sourceCard, card)) {
                targetCards.Add(card);
            }
        }
        foreach(Card card in GC().player2.cardsInPlay) {
            if(CanSelectTargetCard(sourceCard, card)) {
                targetCards.Add(card);
            }
        }
        foreach(Card card in GC().player1.skills) {
            if(CanSelectSourceCard(card) && sourceCard == null) {
                sourceCards.Add(card);
            }
        }
        if(CanSelectSourceCard(GC().player1.GetHero()) && sourceCard == null) {
            sourceCards.Add(GC().player1.GetHero());
        }
        if (CanSelectTargetCard(sourceCard, GC().player1.GetHero())) {
            targetCards.Add(GC().player1.GetHero());
        }
        if (CanSelectTargetCard(sourceCard, GC().player2.GetHero())) {
            targetCards.Add(GC().player2.GetHero());
        }

        bool positiveSourceEffect = false;
        if(sourceCards.Count > 0) {
            // The positive-effect flag follows sourceCards[0]: the selected source if any, else the
            // delayed card, else the first usable hand card. It is set when that card's Ability is
            // not marked offensive.
            if(sourceCards[0] is Castable ||  sourceCards[0] is Skill || GC().player1.delayedCard == sourceCards[0] || GC().player2.delayedCard == sourceCards[0]) {
                if (sourceCards[0].GetComponent<Ability>()) {
                    positiveSourceEffect = !sourceCards[0].GetComponent<Ability>().aiHintOffensive;
                }
            }
        }

        GC().Bus.Publish<UpdateHighlightingEvent>(new UpdateHighlightingEvent(sourceCards, targetCards, positiveSourceEffect));
    }

    /// <summary>
    /// Example: a damage type with value 2 reads index 3, which needs at least four prefabs or
    /// falls back to index 0. An empty list throws on either branch.
    /// </summary>
    public GameObject GetFXForDamageType(DamageType damageType) {
        int fxIndex = (int)damageType + 1;
        if(damageFXPrefabs.Count > fxIndex) {
            return damageFXPrefabs[fxIndex];
        } else {
            return damageFXPrefabs[0];
        }
    }

    /// <summary>
    /// Damage of 12 or more gives a strong shake, 6 to 11 a light one, and under 6 none.
    /// </summary>
    private void OnCharacterDamaged(CharacterDamagedEvent gameEvent) {
        if(gameEvent.amount >= 12) {
            MS().gameCamera.GetComponent<CameraShake>().Shake(.7f, 8f);
        } else if(gameEvent.amount >= 6) {
            MS().gameCamera.GetComponent<CameraShake>().Shake(.25f, 4f);
        }
    }

    /// <summary>
    /// Assumes cardBackImages is non-empty, since OnGameSetup keeps currentCardBack below Count.
    /// </summary>
    public Sprite GetCurrentCardBack() {
        return cardBackImages[currentCardBack];
    }

    /// <summary>
    /// Wraps like OnGameSetup: with three images and currentCardBack at 2 it returns element 0.
    /// </summary>
    public Sprite GetNextCardBack() {
        int nextBack = currentCardBack + 1;
        if(cardBackImages.Count <= nextBack) {
            nextBack = 0;
        }
        return cardBackImages[nextBack];
    }
}
