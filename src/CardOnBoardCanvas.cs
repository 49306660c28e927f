/*
 * Draws one card on the game board or in a menu, and animates it in response to game events. Start
 * subscribes handlers to the event bus reached through GC(), and OnDestroy removes the same
 * handlers. Most handlers act only when the event names cardRepresented. Render picks one of five
 * panels by the card's runtime type and fills in its numbers, sprite and effect icons.
 * GetBoardPosition and AnimateToBoardPosition place hero and creature cards on the board with
 * LeanTween tweens. During play, pointer input is passed to CS(); when displayOnly is set for menu
 * cards, it goes to the deck builder and the bus instead.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CardOnBoardCanvas : BaseGameSystem, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    public GameObject heroPanel;
    public GameObject creaturePanel;
    public GameObject weaponPanel;
    public GameObject skillPanel;
    public GameObject sigilPanel;
    public GameObject effectsIndicator;

    /// <summary>
    /// Turned on or off only by OnHighlightsUpdated, according to whether this card is a source, a
    /// target of a harmful action, or a target of a helpful one.
    /// </summary>
    public GameObject sourceHighlightEffect;
    public GameObject targetHighlightEffect;
    public GameObject targetPositiveHighlightEffect;

    public Card cardRepresented;
    bool isSelected = false;

    public GameObject meleeAttackPrefab;
    public GameObject rangedAttackPrefab;
    public GameObject damagePrefab;
    public GameObject damageIndicatorPrefab;
    public GameObject healingIndicatorPrefab;

    /// <summary>
    /// Set while the melee lunge runs, so AnimateToBoardPosition does not start a competing move.
    /// It is cleared in the lunge's return callback.
    /// </summary>
    bool isPlayingAttackingAnimation = false;

    /// <summary>
    /// When true, the card is a menu card. Render then shows initial values, most game-event
    /// handlers return early, and pointer input takes the menu path.
    /// </summary>
    public bool displayOnly = false;

	/// <summary>
	/// Subscribes with method groups. Delegates built from the same instance and method compare
	/// equal, so the matching Unsubscribe calls in OnDestroy remove these handlers.
	/// </summary>
	private void Start()
	{
        GC().Bus.Subscribe<CardStatusChangedEvent>(OnCardStatusChanged);
        GC().Bus.Subscribe<CharacterDamagedEvent>(OnCharacterDamaged);
        GC().Bus.Subscribe<CharacterHealedEvent>(OnCharacterHealed);
        GC().Bus.Subscribe<CharacterAttacksEvent>(OnCharacterAttack);

        GC().Bus.Subscribe<HeroArmorAddedEvent>(OnHeroArmorAdded);
        GC().Bus.Subscribe<HeroArmorRemovedEvent>(OnHeroArmorRemoved);
        GC().Bus.Subscribe<UpdateHighlightingEvent>(OnHighlightsUpdated);

        GC().Bus.Subscribe<PlayerTurnReadyEvent>(OnPlayerTurnReady);
        GC().Bus.Subscribe<TurnEndedEvent>(OnEndOfTurn);

        GC().Bus.Subscribe<AbilityAppliedCardEffectEvent>(OnAbilityAppliedCardEffect);
        GC().Bus.Subscribe<BeginSourceCardEvent>(OnBeginSourceCardEvent);
        GC().Bus.Subscribe<EndSourceCardEvent>(OnEndSourceCardEvent);
    }

    void OnDestroy()
    {
        // If GC() returns null, the method returns here and none of the handlers are unsubscribed.
        if(GC() == null) return;
        GC().Bus.Unsubscribe<CardStatusChangedEvent>(OnCardStatusChanged);
        GC().Bus.Unsubscribe<CharacterDamagedEvent>(OnCharacterDamaged);
        GC().Bus.Unsubscribe<CharacterHealedEvent>(OnCharacterHealed);
        GC().Bus.Unsubscribe<CharacterAttacksEvent>(OnCharacterAttack);
        
        GC().Bus.Unsubscribe<HeroArmorAddedEvent>(OnHeroArmorAdded);
        GC().Bus.Unsubscribe<HeroArmorRemovedEvent>(OnHeroArmorRemoved);
        GC().Bus.Unsubscribe<UpdateHighlightingEvent>(OnHighlightsUpdated);
        
        GC().Bus.Unsubscribe<PlayerTurnReadyEvent>(OnPlayerTurnReady);
        GC().Bus.Unsubscribe<TurnEndedEvent>(OnEndOfTurn);
        
        GC().Bus.Unsubscribe<AbilityAppliedCardEffectEvent>(OnAbilityAppliedCardEffect);
        GC().Bus.Unsubscribe<BeginSourceCardEvent>(OnBeginSourceCardEvent);
        GC().Bus.Unsubscribe<EndSourceCardEvent>(OnEndSourceCardEvent);
    }

    /// <summary>
    /// Stores the card and redraws at once. Callers that want menu behaviour must set displayOnly
    /// first, because Render reads it.
    /// </summary>
    public void RenderCard(Card card)
    {
        cardRepresented =  card;
        
        Render();
    }

    void OnCardStatusChanged(CardStatusChangedEvent gameEvent)
    {
        if(displayOnly)
        {
            return;
        }

        // Redraws the card and then moves it, since a status change may also change its slot on
        // the board.
        if(gameEvent.card == cardRepresented)
        {
            Render();
            AnimateToBoardPosition();
        }
    }
    
    void OnBeginSourceCardEvent(BeginSourceCardEvent gameEvent)
    {
        if(gameEvent.card == cardRepresented)
        {
            // Enlarges hero and creature cards to 1.1 times their base scale while they are the
            // source of an action. That gives 1.1 for a hero and 0.88 for a creature.
            if(cardRepresented is Creature || cardRepresented is Hero)
            {
                transform.localScale = GetScale() * 1.1f;
            }
        }
    }

    void OnEndSourceCardEvent(EndSourceCardEvent gameEvent)
    {
        if(gameEvent.card == cardRepresented)
        {
            if(cardRepresented is Creature || cardRepresented is Hero)
            {
                // Restores the base scale from GetScale, undoing the enlargement applied by
                // OnBeginSourceCardEvent.
                transform.localScale = GetScale();
            }
        }
    }

    void OnEndOfTurn(TurnEndedEvent gameEvent)
    {
        if(displayOnly)
        {
            return;
        }

        // Every board card re-settles at the end of a turn, whoever's card it is.
        AnimateToBoardPosition();
    }

    void OnPlayerTurnReady(PlayerTurnReadyEvent gameEvent)
    {
        if(displayOnly)
        {
            return;
        }

        // Each card repositions itself, but only the cards controlled by the player whose turn is
        // ready are redrawn.
        AnimateToBoardPosition();
        if(gameEvent.player == cardRepresented.controllingPlayer)
        {
            Render();
        }
    }

    public void RenderMenuCard(Card card)
    {
        // Set before RenderCard so that the first Render already uses the initial stats and skips
        // the game-state values.
        displayOnly = true;

        RenderCard(card);
    }

    /// <summary>
    /// Searches only the direct children and returns the first whose name matches exactly, or null
    /// if none does. Unlike Transform.Find, it takes no path.
    /// </summary>
    Transform FindChildNamed(Transform parentTrans, string nameString)
    {
        foreach(Transform childTrans in parentTrans)
        {
            if(childTrans.name == nameString)
            {
                return childTrans;
            }
        }

        return null;
    }

    /// <summary>
    /// Activates exactly one panel for heroes, creatures, weapons, skills and sigils. Each number
    /// is coloured green above its initial value, red below it and white when equal. The effects
    /// indicator at the end is updated for every card type.
    /// </summary>
    void Render()
    {
        if(cardRepresented is Hero)
        {
            Hero heroRepresented = (Hero)cardRepresented;

            creaturePanel.SetActive(false);
            heroPanel.SetActive(true);
            weaponPanel.SetActive(false);
            skillPanel.SetActive(false);
            sigilPanel.SetActive(false);

            // In menus, attack, life and armour come from the card's initial values. In play, they
            // come from the current state.
            int atk = displayOnly ? heroRepresented.initialAttack : heroRepresented.GetCurrentAttackWithPrevention();
            int life = displayOnly ? heroRepresented.initialLife : heroRepresented.GetCurrentLife();

            if(GC().gameMode == GameMode.Roguelike)
            {
                // In roguelike mode, life always shows the current value, even on a menu card.
                life = heroRepresented.GetCurrentLife();
            }

            // Hack to increase health globally in campaign
            if(GC().gameMode == GameMode.Campaign && GC().GetGameState() == GameState.Menu && heroRepresented != GC().MS().heroMenu.deckBuilder.GetHeroDeck().hero)
            {
                // Opponent heroes in the campaign menu get a percentage added to life. For example,
                // 30 life at 20% gives 36. RoundToInt rounds halves to even, so 25 at 10% adds 2.
                life += Mathf.RoundToInt(life * GC().MS().heroMenu.balancingPercentage / 100f);
            }
  
            int armor = displayOnly ? heroRepresented.initialArmour : heroRepresented.GetCurrentArmor();

            heroPanel.transform.Find("MarkingsImage/AttackText").GetComponent<Text>().text = atk.ToString();
            heroPanel.transform.Find("MarkingsImage/AttackText").GetComponent<Text>().color = atk > heroRepresented.initialAttack ? Color.green : (atk < heroRepresented.initialAttack ? Color.red : Color.white);
            heroPanel.transform.Find("MarkingsImage/LifeText").GetComponent<Text>().text = life.ToString();
            // In the campaign menu, life text stays white, so the percentage bonus added above is
            // not coloured green as a gain.
            if(GC().gameMode != GameMode.Campaign || GC().GetGameState() != GameState.Menu)
                heroPanel.transform.Find("MarkingsImage/LifeText").GetComponent<Text>().color = life > heroRepresented.initialLife ? Color.green : (life < heroRepresented.initialLife ? Color.red : Color.white);
            else
                heroPanel.transform.Find("MarkingsImage/LifeText").GetComponent<Text>().color = Color.white;
            heroPanel.transform.Find("ArmorImage/Text").GetComponent<Text>().text = armor.ToString();
            heroPanel.transform.Find("ArmorImage/Text").GetComponent<Text>().color = armor > heroRepresented.initialArmour ? Color.green : (armor < heroRepresented.initialArmour ? Color.red : Color.white);
            heroPanel.transform.Find("CardMaskImage/CardImage").GetComponent<Image>().sprite = heroRepresented.GetSprite();

            // Each status icon is shown when the card holds at least one effect of the matching
            // type.
            FindChildNamed(heroPanel.transform, "ShieldImage").gameObject.SetActive(cardRepresented.GetEffectsOfType<Shield>().Count > 0);
            FindChildNamed(heroPanel.transform, "StunnedImage").gameObject.SetActive(cardRepresented.GetEffectsOfType<PreventAttack>().Count > 0);
            FindChildNamed(heroPanel.transform, "UnattackableImage").gameObject.SetActive(cardRepresented.GetEffectsOfType<Unattackable>().Count > 0);
        }
        else if(cardRepresented is Creature)
        {
            Creature creatureRepresented = (Creature)cardRepresented;

            creaturePanel.SetActive(true);
            heroPanel.SetActive(false);
            weaponPanel.SetActive(false);
            skillPanel.SetActive(false);
            sigilPanel.SetActive(false);

            // Creature panels always use current values, even when displayOnly is set.
            int atk = creatureRepresented.GetCurrentAttackWithPrevention();
            int life = creatureRepresented.GetCurrentLife();

            creaturePanel.transform.Find("AttackImage/Text").GetComponent<Text>().text = atk.ToString();
            creaturePanel.transform.Find("AttackImage/Text").GetComponent<Text>().color = atk > creatureRepresented.initialAttack ? Color.green : (atk < creatureRepresented.initialAttack ? Color.red : Color.white);
            creaturePanel.transform.Find("LifeImage/Text").GetComponent<Text>().text = life.ToString();
            creaturePanel.transform.Find("LifeImage/Text").GetComponent<Text>().color = life > creatureRepresented.initialLife ? Color.green : (life < creatureRepresented.initialLife ? Color.red : Color.white);
            creaturePanel.transform.Find("CardMaskImage/CardImage").GetComponent<Image>().sprite = creatureRepresented.GetSprite();

            FindChildNamed(creaturePanel.transform, "GuardImage").gameObject.SetActive(cardRepresented.GetEffectsOfType<Guard>().Count > 0);
            FindChildNamed(creaturePanel.transform, "ShieldImage").gameObject.SetActive(cardRepresented.GetEffectsOfType<Shield>().Count > 0);
            FindChildNamed(creaturePanel.transform, "StunnedImage").gameObject.SetActive(cardRepresented.GetEffectsOfType<PreventAttack>().Count > 0);
            FindChildNamed(creaturePanel.transform, "UnattackableImage").gameObject.SetActive(cardRepresented.GetEffectsOfType<Unattackable>().Count > 0);
        }
        else if(cardRepresented is Weapon)
        {
            Weapon weaponRepresented = (Weapon)cardRepresented;

            creaturePanel.SetActive(false);
            heroPanel.SetActive(false);
            weaponPanel.SetActive(true);
            skillPanel.SetActive(false);
            sigilPanel.SetActive(false);

            // Child 3 of the weapon panel is found by index, not by name, and is shown only while
            // durability is above zero.
            weaponPanel.transform.GetChild(3).gameObject.SetActive(weaponRepresented.GetCurrentDurability() > 0);

            weaponPanel.transform.Find("AttackImage/Text").GetComponent<Text>().text = weaponRepresented.GetCurrentAttack().ToString();
            weaponPanel.transform.Find("AttackImage/Text").GetComponent<Text>().color = weaponRepresented.GetCurrentAttack() > weaponRepresented.initialAttack ? Color.green : (weaponRepresented.GetCurrentAttack() < weaponRepresented.initialAttack ? Color.red : Color.white);
            weaponPanel.transform.Find("DurabilityImage/Text").GetComponent<Text>().text = weaponRepresented.GetCurrentDurability().ToString();
            weaponPanel.transform.Find("DurabilityImage/Text").GetComponent<Text>().color = weaponRepresented.GetCurrentDurability() > weaponRepresented.initialDurability ? Color.green : (weaponRepresented.GetCurrentDurability() < weaponRepresented.initialDurability ? Color.red : Color.white);
            weaponPanel.transform.Find("CardMaskImage/CardImage").GetComponent<Image>().sprite = weaponRepresented.GetSprite();
        }
        else if(cardRepresented is Skill)
        {
            Skill skillRepresented = (Skill)cardRepresented;

            creaturePanel.SetActive(false);
            heroPanel.SetActive(false);
            weaponPanel.SetActive(false);
            skillPanel.SetActive(true);
            sigilPanel.SetActive(false);

            // Passive skills hide both the uses and the mana icons, and their text is not written.
            FindChildNamed(skillPanel.transform, "UsesImage").gameObject.SetActive(skillRepresented.activeAbility);
            FindChildNamed(skillPanel.transform, "ManaImage").gameObject.SetActive(skillRepresented.activeAbility);

            int uses = displayOnly ? skillRepresented.initialUses : skillRepresented.GetUsesRemaining();

            if(skillRepresented.activeAbility) 
            {
                // A uses value of -1 is shown as "*". In menus the colour is always white.
                skillPanel.transform.Find("UsesImage/Text").GetComponent<Text>().text = uses > -1 ? uses.ToString() : "*";
                skillPanel.transform.Find("UsesImage/Text").GetComponent<Text>().color = displayOnly ? Color.white : (skillRepresented.GetUsesRemaining() > skillRepresented.initialUses ? Color.green : (skillRepresented.GetUsesRemaining() < skillRepresented.initialUses ? Color.red : Color.white));
                // In play, the card shows the modified mana cost; in menus, it shows the base
                // manaCost.
                skillPanel.transform.Find("ManaImage/Text").GetComponent<Text>().text = !displayOnly ? skillRepresented.GetModifiedManaCost().ToString() : skillRepresented.manaCost.ToString();
            }
            
            skillPanel.transform.Find("CardMaskImage/CardImage").GetComponent<Image>().sprite = skillRepresented.GetSprite();

            // The uses badge is made invisible through its CanvasGroup whenever the current
            // remaining uses are -1. This check reads the current value even on a menu card.
            skillPanel.transform.Find("UsesImage").GetComponent<CanvasGroup>().alpha = skillRepresented.GetUsesRemaining() == -1 ? 0 : 1;
        }
        else if(cardRepresented is Sigil)
        {
            Sigil sigilRepresented = (Sigil)cardRepresented;

            creaturePanel.SetActive(false);
            heroPanel.SetActive(false);
            weaponPanel.SetActive(false);
            skillPanel.SetActive(false);
            sigilPanel.SetActive(true);

            int turns = displayOnly ? sigilRepresented.initialDuration : sigilRepresented.GetTurnsRemaining();

            // The duration text is written only for a positive turn count. At zero or below, the
            // text keeps whatever it showed before.
            if(turns > 0)
            {
                sigilPanel.transform.Find("DurationImage/Text").GetComponent<Text>().text = turns > -1 ? turns.ToString() : "*";
                sigilPanel.transform.Find("DurationImage/Text").GetComponent<Text>().color = displayOnly ? Color.white : (sigilRepresented.GetTurnsRemaining() > sigilRepresented.initialDuration ? Color.green : (sigilRepresented.GetTurnsRemaining() < sigilRepresented.initialDuration ? Color.red : Color.white));
            }

            sigilPanel.transform.Find("CardMaskImage/CardImage").GetComponent<Image>().sprite = sigilRepresented.GetSprite();

            // The duration badge is hidden when the current turns remaining are -1, in the same
            // way as the skill uses badge.
            sigilPanel.transform.Find("DurationImage").GetComponent<CanvasGroup>().alpha = sigilRepresented.GetTurnsRemaining() == -1 ? 0 : 1;
        }

        // The indicator appears whenever the card has any effect. Its text turns red if at least
        // one effect is negative, and green otherwise.
        effectsIndicator.SetActive(cardRepresented.currentEffects.Count > 0);
        effectsIndicator.GetComponentInChildren<Text>().color = cardRepresented.GetNegativeEffects().Count > 0 ? Color.red : Color.green;
        // Child 1 of the indicator is shown only when the card carries both negative and positive
        // effects at once.
        effectsIndicator.transform.GetChild(1).gameObject.SetActive(cardRepresented.GetNegativeEffects().Count > 0 && cardRepresented.GetPositiveEffects().Count > 0);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Middle and right buttons are ignored by the down, up and click handlers. Enter and exit
        // have no button filter.
        if(eventData.button == PointerEventData.InputButton.Middle)
        {
            return;
        }

        if(eventData.button == PointerEventData.InputButton.Right)
        {
            return;
        }

        // In play, the press goes to CS(). For a menu card, it starts a drag in the deck builder,
        // but only while that builder is active and enabled.
        if(!displayOnly)
        {
            CS().PlayerClickedDownOnCard(cardRepresented);
        }
        else
        {   
            if(MS().heroMenu.deckBuilder.isActiveAndEnabled)
            {
                MS().heroMenu.deckBuilder.DraggingCard(cardRepresented, null);
            }            
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if(eventData.button == PointerEventData.InputButton.Middle)
        {
            return;
        }

        if(eventData.button == PointerEventData.InputButton.Right)
        {
            return;
        }

        // Menu cards send nothing on release, so only in-play cards complete the down/up pair with
        // CS().
        if(!displayOnly)
        {
            CS().PlayerClickedUpOnCard(cardRepresented);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if(!displayOnly)
        {
            CS().PlayerEnteredCard(cardRepresented);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if(!displayOnly)
        {
            CS().PlayerExitedCard(cardRepresented);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if(eventData.button == PointerEventData.InputButton.Middle)
        {
            return;
        }

        if(eventData.button == PointerEventData.InputButton.Right)
        {
            return;
        }

        if(displayOnly)
        {
            // A menu click passes this component as the event's third argument, while in play that
            // argument is null. Listeners can use it to tell which widget was clicked.
            GC().Bus.Publish<PlayerClickedOnCardEvent>(new PlayerClickedOnCardEvent(cardRepresented, null, this));
        }
        else
        {
            GC().Bus.Publish<PlayerClickedOnCardEvent>(new PlayerClickedOnCardEvent(cardRepresented, null, null));
        }
    }

    Vector3 GetScale()
    {
        // Heroes use full scale, and every other card type uses 0.8.
        return cardRepresented is Hero ? Vector3.one : (Vector3.one * 0.8f);
    }

    /// <summary>
    /// Returns the target position for heroes and creatures; for any other card type it returns
    /// Vector3.zero.
    /// </summary>
    public Vector3 GetBoardPosition()
    {
        if(cardRepresented is Hero)
        {
            // The hero anchor name is built from the controller: "PlayerHeroPos1" for player1 and
            // "PlayerHeroPos2" otherwise.
            return CS().gameWorld.Find("PlayerHeroPos" + (cardRepresented.controllingPlayer == GC().player1 ? "1" : "2")).position;
        }
        else if(cardRepresented is Creature)
        {
            Vector3 boardBasePos = Vector3.zero;

            if(cardRepresented.controllingPlayer == GC().player1)
            {
                boardBasePos = CS().gameWorld.Find("PlayerBoardPos1").position;
            }
            else
            {
                boardBasePos = CS().gameWorld.Find("PlayerBoardPos2").position;
            }

            // Cards are spaced 50 units apart and centred on the player's board anchor.
            float spacing = 50;

            int index = cardRepresented.controllingPlayer.cardsInPlay.IndexOf(cardRepresented);
            int total = cardRepresented.controllingPlayer.cardsInPlay.Count;

            // Offset in slots is total/2 - 0.5 - index. With three cards, index 0 gets +1 (50
            // units right), index 1 gets 0 and index 2 gets -1. The sign flips for the other
            // player, which mirrors the row. A card not found in cardsInPlay gets index -1, which
            // puts it one slot past index 0.
            return boardBasePos + (Vector3.right * (total/2f - 0.5f - index) * spacing) * ((cardRepresented.controllingPlayer == GC().player1) ? 1 : -1);
        }

        return Vector3.zero;
    }

    public void AnimateToBoardPosition(bool immediately = false)
    {
        // This check stops re-settling while a melee lunge is in flight. The lunge calls this
        // method again once it is back.
        if(isPlayingAttackingAnimation)
        {
            return;
        }

        // Nothing happens when the card is already exactly at its board position. In that case,
        // the scale is not corrected either.
        if(transform.position != GetBoardPosition())
        {
            if(immediately)
            {
                
                // The immediate path snaps position and scale for any card type. For types other
                // than hero and creature, that means moving to Vector3.zero.
                transform.position = GetBoardPosition();
                transform.localScale = GetScale();
            }
            else
            {

                // The animated path only acts for heroes and creatures. Both tween to their slot
                // with zero rotation and their base scale.
                if(cardRepresented is Hero)
                {
                    AnimateTo(GetBoardPosition(), Vector3.zero, GetScale());
                }
                else if(cardRepresented is Creature)
                {
                    AnimateTo(GetBoardPosition(), Vector3.zero, GetScale());
                }
            }

            return;
        }
    }

    /// <summary>
    /// Move and scale tweens start only when the change exceeds 0.01. All tweens last 0.4 seconds
    /// with the given ease.
    /// </summary>
    public void AnimateTo(Vector3 pos, Vector3 rot, Vector3 scale, LeanTweenType easeType = LeanTweenType.easeOutQuint)
    {
        if(Vector3.Distance(transform.position, pos) > 0.01f)
        {
            LeanTween.move(this.gameObject, pos, 0.4f).setEase(easeType);
        }

        if(Vector3.Distance(transform.localScale, scale) > 0.01f)
        {
            LeanTween.scale(this.gameObject, scale, 0.4f).setEase(easeType);
        }

        // Rotation is only tweened when no tween is running on the object. So if a move or scale
        // tween was just started above, the rotation is left unchanged.
        if(!LeanTween.isTweening(this.gameObject))
        {
            if(Vector3.Distance(transform.rotation.eulerAngles, rot) > 0.01f)
            {
                LeanTween.rotate(this.gameObject, rot, 0.4f).setEase(easeType);
            }
        }
    }

    void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if(displayOnly)
        {
            return;
        }

        // Everything below is deferred by 0.3 seconds for a counter-attack and not at all
        // otherwise. The redraw therefore happens when the hit is shown.
        if(gameEvent.defenderCard == cardRepresented)
        {
            LeanTween.delayedCall(gameEvent.isCounterAttack ? 0.3f : 0, ()=>{
                Instantiate(damagePrefab, CS().boardItems).transform.position = transform.position;

                // Shakes the card by 5 degrees on Z in 0.1-second swings, ping-ponging three
                // times, then resets its local rotation to zero.
                LeanTween.rotateZ(this.gameObject, 5, 0.1f).setLoopPingPong(3).setOnComplete(()=>{
                    gameObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
                });

                Render();

                GameObject dmgIndicator = Instantiate(damageIndicatorPrefab, CS().boardItems);
                // The number is scattered up to 10 units sideways. It fades in over 0.3 s after a
                // 0.3 s delay and fades out over 0.5 s starting at 1 s. It rises 20 units over 1.7
                // s and is destroyed after 5 s.
                dmgIndicator.transform.position = transform.position + Vector3.right * Random.Range(-10f, 10f);
                dmgIndicator.GetComponentInChildren<Text>().text = gameEvent.amount.ToString();
                dmgIndicator.GetComponent<CanvasGroup>().alpha = 0;
                LeanTween.alphaCanvas(dmgIndicator.GetComponent<CanvasGroup>(), 1, 0.3f).setDelay(0.3f);
                LeanTween.alphaCanvas(dmgIndicator.GetComponent<CanvasGroup>(), 0, 0.5f).setDelay(1f);
                dmgIndicator.transform.localScale = Vector3.one * 0.7f;
                LeanTween.moveLocalY(dmgIndicator, dmgIndicator.transform.localPosition.y + 20, 1.7f).setEaseOutSine();
                Destroy(dmgIndicator, 5);

                // The hit effect depends on the damage type. It is spawned only when CS() returns
                // one, 10 units toward the camera along -Z, and is removed after 3 seconds.
                GameObject damageFX = CS().GetFXForDamageType(gameEvent.damageType);

                if(damageFX)
                {
                    GameObject fx = Instantiate(damageFX, CS().boardItems);
                    fx.transform.position = transform.position + Vector3.back * 10;
                    Destroy(fx, 3);
                }

                AudioCon().PlaySoundForDamageType(gameEvent.damageType);
            });
        }
    }

    void OnCharacterHealed(CharacterHealedEvent gameEvent)
    {
        if(displayOnly)
        {
            return;
        }
        
        // Unlike damage, healing is shown at once. The number rises 20 units and its text fades
        // out over 0.3 s after a 0.9 s delay.
        if(gameEvent.targetCard == cardRepresented)
        {
            Render();

            GameObject healIndicator = Instantiate(healingIndicatorPrefab, CS().boardItems);
            healIndicator.transform.position = transform.position;
            healIndicator.GetComponentInChildren<Text>().text = gameEvent.amount.ToString();

            LeanTween.moveLocalY(healIndicator, healIndicator.transform.localPosition.y + 20, 1.7f).setEaseOutSine();
            LeanTween.alphaText(healIndicator.GetComponentInChildren<Text>().GetComponent<RectTransform>(), 0, 0.3f).setDelay(0.9f);
            Destroy(healIndicator, 5);
        }
    }

    void OnCharacterAttack(CharacterAttacksEvent gameEvent)
    {
        if(displayOnly)
        {
            return;
        }

        if(gameEvent.sourceCard == cardRepresented)
        {
            // The ranged branch is taken only by a hero whose controller holds a weapon flagged
            // isRanged. Every other attacker, including a hero with a melee weapon, uses the lunge
            // below.
            if(cardRepresented is Hero && cardRepresented.controllingPlayer.currentWeapon && cardRepresented.controllingPlayer.currentWeapon.isRanged)
            {
                LeanTween.rotateAround(this.gameObject, Vector3.up, 360, 0.7f).setEaseInOutSine();

                GameObject projectile = Instantiate(rangedAttackPrefab, CS().boardItems);
                projectile.transform.position = transform.position;
                CardOnBoardCanvas targetCardOnBoard = CS().GetCardOnBoardCanvasForCard(gameEvent.targetCard);
                Vector3 difference = targetCardOnBoard.transform.position - transform.position;
                // Atan2 gives the direction from the positive X axis, and subtracting 90 degrees
                // aims the projectile's up axis at the target. For example, a target straight
                // above gives 90 - 90 = 0.
                Quaternion rotation = Quaternion.AngleAxis(Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg - 90, Vector3.forward);
                
                projectile.transform.rotation = rotation;

                // The projectile starts 60 local units below the hero for player1 and 60 above for
                // the other player. For the other player, its rotation is replaced with a fixed
                // 180 degrees.
                if(cardRepresented.controllingPlayer == GC().player1)
                {
                    projectile.transform.localPosition += Vector3.down * 60;
                }
                else
                {
                    projectile.transform.localPosition += Vector3.up * 60;
                    projectile.transform.rotation = Quaternion.Euler(0, 0, 180);
                }

                // The flight takes 0.25 seconds. On arrival, the "Trails" child is moved to the
                // projectile's parent before the projectile is destroyed, then removed 0.25
                // seconds later.
                LeanTween.move(projectile, targetCardOnBoard.transform.position, 0.25f).setOnComplete(()=>{
                    Transform trails = projectile.transform.Find("Trails"); // Detach the trails so they outlive the projectile briefly
                    trails.parent = projectile.transform.parent;
                    Destroy(projectile);
                    Destroy(trails.gameObject, 0.25f);
                });

                AudioCon().PlayAttackRanged();
            }
            else
            {
                // Moving the card to the end of its parent's children draws it on top of its
                // siblings in the UI while it lunges.
                transform.SetAsLastSibling();

                CardOnBoardCanvas targetCardOnBoard = CS().GetCardOnBoardCanvasForCard(gameEvent.targetCard);

                transform.localScale = GetScale();

                isPlayingAttackingAnimation = true;
                // The lunge stops 30 units short of the target, along the line from the attacker.
                // A target 200 units straight above ends the move 170 units above. It then returns
                // to the board slot, recomputed at that moment, and the flag is cleared.
                LeanTween.move(this.gameObject, targetCardOnBoard.transform.position - (targetCardOnBoard.transform.position - transform.position).normalized * 30, 0.3f).setEaseInExpo().setOnComplete(()=>{

                    LeanTween.move(this.gameObject, GetBoardPosition(), 0.3f).setEaseOutExpo().setOnComplete(()=>{
                        isPlayingAttackingAnimation = false;
                        AnimateToBoardPosition();
                    });

                    // The strike effect appears at the target when the lunge arrives. It is placed
                    // 60 units below for player1 and 60 above, turned 180 degrees, for the other
                    // player, and is removed after 3 seconds.
                    GameObject attackEffect = Instantiate(meleeAttackPrefab, CS().boardItems);
                    attackEffect.transform.position = targetCardOnBoard.transform.position;
                    if(cardRepresented.controllingPlayer == GC().player1)
                    {
                        attackEffect.transform.position += Vector3.down * 60;
                    }
                    else
                    {
                        attackEffect.transform.position += Vector3.up * 60;
                        attackEffect.transform.rotation = Quaternion.Euler(0, 0, 180);
                    }
                    Destroy(attackEffect, 3);
                    
                });
                
            }

            

        }
    }

    void OnHeroArmorAdded(HeroArmorAddedEvent gameEvent)
    {
        if(displayOnly)
        {
            return;
        }

        // Armour changes only trigger a redraw. The new value is read inside Render.
        if(gameEvent.targetCard == cardRepresented)
        {
            Render();
        }
    }

    void OnHeroArmorRemoved(HeroArmorRemovedEvent gameEvent)
    {
        if(displayOnly)
        {
            return;
        }

        if(gameEvent.targetCard == cardRepresented)
        {
            Render();
        }
    }

    /// <summary>
    /// Unlike most handlers, this one runs for menu cards too. All three highlights are set on
    /// every event, so a card not listed in the event loses any highlight it had.
    /// </summary>
    void OnHighlightsUpdated(UpdateHighlightingEvent gameEvent)
    {
        sourceHighlightEffect.SetActive(gameEvent.sourceCards.Contains(cardRepresented));
        // Target cards show one of two highlights, chosen by positiveSourceEffect; the other one
        // is turned off.
        targetHighlightEffect.SetActive(gameEvent.targetCards.Contains(cardRepresented) && !gameEvent.positiveSourceEffect);
        targetPositiveHighlightEffect.SetActive(gameEvent.targetCards.Contains(cardRepresented) && gameEvent.positiveSourceEffect);
    }

    void OnAbilityAppliedCardEffect(AbilityAppliedCardEffectEvent gameEvent)
    {
        // After 0.7 seconds, the negative animation plays if the effect's aiHintOffensive is set,
        // and the positive one otherwise. It is removed 3 seconds later. This handler has no
        // displayOnly check.
        if(gameEvent.card == cardRepresented)
        {
            LeanTween.delayedCall(0.7f, ()=>{

                GameObject effectAnimation = Instantiate(gameEvent.cardEffect.aiHintOffensive ? CS().negativeEffectAnimationPrefab : CS().positiveEffectAnimationPrefab, CS().boardItems);
                effectAnimation.transform.position = transform.position;
                Destroy(effectAnimation, 3);

            });
        }
    }



}
