/*
 * Runs a step-by-step tutorial by reacting to menu and battle events on the bus, showing localized
 * notifications and placing two on-screen pointers. Progress is a set of TutorialMessageType names
 * in tutorialProgress. A step is "digested" by adding its name and saving, and each handler checks
 * which names are present, so the order in which events arrive decides which hint comes next. A
 * typical handler hides both pointers, stops pointer2's tween, digests the step the player just
 * finished and shows the next one. Everything is gated on loaded save data, campaign mode and
 * TutorialComplete not yet being recorded, and LoadProgress must run before any handler reads
 * tutorialProgress.
 */
using Firebase.Analytics;
using UnityEngine;
 
public class TutorialControl : BaseGameSystem
{
    /// <summary>
    /// tutorialPointer is only ever placed statically; tutorialPointer2 is the one given looping
    /// LeanTween motion, which is why handlers call LeanTween.cancel on pointer2 alone.
    /// </summary>
    public RectTransform tutorialPointer, tutorialPointer2;

    [HideInInspector]
    public TutorialProgress tutorialProgress;

    /// <summary>
    /// Registers every handler on the shared bus. Nothing here unsubscribes, so the handlers stay
    /// attached for this component's lifetime.
    /// </summary>
    void Start()
    {
        GC().Bus.Subscribe<CharacterCreationMenuOpenedEvent>(OnCharacterCreationMenuOpened);
        GC().Bus.Subscribe<HeroMenuOpenedEvent>(OnHeroMenuOpened);
        GC().Bus.Subscribe<CardChoiceMenuOpenedEvent>(OnCardChoiceMenuOpened);
        GC().Bus.Subscribe<DeckBuilderMenuOpenedEvent>(OnDeckBuilderMenuOpened);
        GC().Bus.Subscribe<PlayerPutCardInDeckEvent>(OnCardPutInDeck);
        GC().Bus.Subscribe<CampaignMenuOpenedEvent>(OnCampaignMenuOpened);
        GC().Bus.Subscribe<PlayerTurnReadyEvent>(OnBeginTurn);
        GC().Bus.Subscribe<CharacterDamagedEvent>(OnCharacterDamaged);
        GC().Bus.Subscribe<WeaponEquippedEvent>(OnWeaponEquipped);
        GC().Bus.Subscribe<PlayerPassTurnEvent>(OnPassTurn);
        GC().Bus.Subscribe<CharacterHealedEvent>(OnHealed);
        GC().Bus.Subscribe<PostMatchSummaryMenuOpenedEvent>(OnPostMatchSummary);
        GC().Bus.Subscribe<CutSceneShownEvent>(OnCutSceneShown);
        GC().Bus.Subscribe<CutSceneEndedEvent>(OnCutSceneEnded);
        GC().Bus.Subscribe<EncounterEntryTappedEvent>(OnEncounterEntryTapped);
        GC().Bus.Subscribe<GameEndedEvent>(OnGameEnded);
        GC().Bus.Subscribe<GameExitedEvent>(OnGameExited);
        GC().Bus.Subscribe<HeroArmorDamagedEvent>(OnHeroArmorDamaged);
        GC().Bus.Subscribe<NotificationHiddenEvent>(OnNotificationHidden);
        GC().Bus.Subscribe<CardExpandedEvent>(OnCardExpanded);
        GC().Bus.Subscribe<QuestMenuOpenedEvent>(OnQuestMenuOpened);
        GC().Bus.Subscribe<QuestEntryExpandedEvent>(OnQuestEntryExpanded);
        GC().Bus.Subscribe<GameStartedEvent>(OnGameStarted);
        
        // Both pointers start hidden so they only appear once a handler has positioned them.
        tutorialPointer.gameObject.SetActive(false);
        tutorialPointer2.gameObject.SetActive(false);
    }

    /// <summary>
    /// The &amp;&amp; order matters: saveProgress is checked before HasDigestedMessageType reads
    /// tutorialProgress, so a missing save returns false instead of touching progress data.
    /// </summary>
    private bool TutorialEnabled()
    {
        return SC().saveProgress != null && GC().gameMode == GameMode.Campaign && !HasDigestedMessageType(TutorialMessageType.TutorialComplete);
    }

    /// <summary>
    /// Parses the saved JSON string. A null result falls back to a fresh TutorialProgress with
    /// nothing digested, which restarts the tutorial from the Welcome step.
    /// </summary>
    public void LoadProgress()
    {
        tutorialProgress = TutorialProgress.CreateFromJSONString(SC().saveProgress.tutorialSavedProgress);
        if (tutorialProgress == null)
        {
            tutorialProgress = new TutorialProgress();
        }
    }

    /// <summary>
    /// Writes nothing itself; it delegates entirely to SC().SaveGame().
    /// </summary>
    public void SaveProgress()
    {
        SC().SaveGame();
    }

    /// <summary>
    /// Matching uses the enum's ToString name, so renaming a TutorialMessageType member stops saved
    /// progress for that step from being recognized.
    /// </summary>
    public bool HasDigestedMessageType(TutorialMessageType messageType)
    {
        return tutorialProgress.tutorialMessageIDsShown.Contains(messageType.ToString());
    }

    /// <summary>
    /// Each call saves immediately, so a handler that digests five types (see OnPostMatchSummary)
    /// saves five times.
    /// </summary>
    void DigestMessage(TutorialMessageType messageType)
    {
        tutorialProgress.tutorialMessageIDsShown.Add(messageType.ToString());
        SaveProgress();
    }

    /// <summary>
    /// Re-checks the gate on every call, so once TutorialComplete is digested any later ShowMessage
    /// in the same handler is silent. OnCampaignMenuOpened shows its last message before digesting
    /// TutorialComplete for this reason.
    /// </summary>
    void ShowMessage(string messageString)
    {
        if (!TutorialEnabled())
        {
            return;
        }
        
        GC().Bus.Publish(new NotificationShownEvent(messageString));
    }

    public bool IsTutorialComplete()
    {
        return HasDigestedMessageType(TutorialMessageType.TutorialComplete);
    }

    /// <summary>
    /// First tutorial step. It only runs while Welcome is undigested, and Welcome is digested when
    /// the hero menu opens.
    /// </summary>
    void OnCharacterCreationMenuOpened(CharacterCreationMenuOpenedEvent gameEvent)
    {
        if (!TutorialEnabled())
        {
            return;
        }

        if (!HasDigestedMessageType(TutorialMessageType.Welcome))
        {
            tutorialPointer.gameObject.SetActive(false);
            
            // With no used save slots the player is treated as new and simply welcomed. Otherwise
            // they are asked whether to keep the tutorial.
            if (SC().AllSlotsEmpty())
            {
                ShowMessage(MS().GetLocalizedString("Welcome to Spellsword Cards!\nCreate your hero and begin your adventure!"));
            }
            else
            {
                // The first callback digests TutorialComplete, which switches off every gated
                // handler from then on. The second does nothing, so Welcome stays pending and this
                // question comes back each time the menu opens until the hero menu is reached.
                GC().Bus.Publish(new ChoiceMenuShownEvent(
                    MS().GetLocalizedString("Welcome back! Do you still want to see the tutorial prompts?"),
                    MS().GetLocalizedString("No, thanks."), MS().GetLocalizedString("Yes, please!"),
                    () => { DigestMessage(TutorialMessageType.TutorialComplete); },
                    () => { }));
            }
        }
    }

    /// <summary>
    /// Marks Welcome as done and then points at the level-up button until a class is levelled. The
    /// LevelUpWarrior step is digested later, in OnCardChoiceMenuOpened.
    /// </summary>
    void OnHeroMenuOpened(HeroMenuOpenedEvent gameEvent)
    {
        if (!TutorialEnabled())
        {
            return;
        }

        tutorialPointer.gameObject.SetActive(false);
        tutorialPointer2.gameObject.SetActive(false);
        LeanTween.cancel(tutorialPointer2.gameObject);

        if (!HasDigestedMessageType(TutorialMessageType.Welcome))
        {
            DigestMessage(TutorialMessageType.Welcome);
        }

        if (!HasDigestedMessageType(TutorialMessageType.LevelUpWarrior))
        {
            // The pointer is placed after 0.1 s, so the button's world position is read when the
            // delayed call runs, not when the event fires.
            LeanTween.delayedCall(0.1f, () =>
            {
                tutorialPointer.gameObject.SetActive(true);
                // Anchors are set to the centre first so that the following anchoredPosition shift
                // of 100 units left is measured from a known anchor.
                tutorialPointer.anchorMin = new Vector2(0.5f, 0.5f);
                tutorialPointer.anchorMax = new Vector2(0.5f, 0.5f);
                tutorialPointer.transform.position = MS().heroMenu.heroClassMenu.levelPanel.levelUpButton.transform.position;
                tutorialPointer.anchoredPosition += Vector2.left * 100;
            });
            

            ShowMessage(
                MS().GetLocalizedString(
                    "Level up a class for your hero. If it's your first time, the Warrior class is a good choice."));
        }

        // Shown only on a later level-up. With a recorded level of 1 and an XP level of 2 it
        // fires; with a recorded level of 0 and an XP level of 1 it does not, because the first
        // level is handled by the LevelUpWarrior step.
        if (!HasDigestedMessageType(TutorialMessageType.LevelUp) &&
            MS().heroMenu.GetTotalLevelFromXP() > MS().heroMenu.GetRecordedHeroTotalLevel() &&
            MS().heroMenu.GetRecordedHeroTotalLevel() > 0)
        {
            ShowMessage(
                MS().GetLocalizedString(
                    "Each time you have enough XP to gain a level you may choose any class to improve."));
            DigestMessage(TutorialMessageType.LevelUp);
        }
    }

    /// <summary>
    /// Completes LevelUpWarrior and shows the ChooseCard hint without digesting it. That hint
    /// repeats each time this menu opens until the deck builder is reached.
    /// </summary>
    void OnCardChoiceMenuOpened(CardChoiceMenuOpenedEvent gameEvent)
    {
        if (!TutorialEnabled())
        {
            return;
        }

        tutorialPointer.gameObject.SetActive(false);
        tutorialPointer2.gameObject.SetActive(false);
        LeanTween.cancel(tutorialPointer2.gameObject);

        if (!HasDigestedMessageType(TutorialMessageType.LevelUpWarrior))
        {
            DigestMessage(TutorialMessageType.LevelUpWarrior);
        }

        if (!HasDigestedMessageType(TutorialMessageType.ChooseCard))
        {
            ShowMessage(
                MS().GetLocalizedString(
                    "Each time you level up a class you gain access to new powerful cards! Hero Skills are used in combat, up to 3 can be brought to a battle."));
        }
    }

    /// <summary>
    /// Completes ChooseCard and prompts the player to move a card into the deck.
    /// ExplainSkillsAndDeck stays pending until OnCardPutInDeck fires.
    /// </summary>
    void OnDeckBuilderMenuOpened(DeckBuilderMenuOpenedEvent gameEvent)
    {
        if (!TutorialEnabled())
        {
            return;
        }

        tutorialPointer.gameObject.SetActive(false);
        tutorialPointer2.gameObject.SetActive(false);
        LeanTween.cancel(tutorialPointer2.gameObject);

        if (!HasDigestedMessageType(TutorialMessageType.ChooseCard))
        {
            DigestMessage(TutorialMessageType.ChooseCard);
        }

        if (!HasDigestedMessageType(TutorialMessageType.ExplainSkillsAndDeck))
        {
            // After 0.3 s pointer2 starts on the first card of the display list and slides toward
            // the deck list's x in 1.4 s. A loop count of -1 repeats it until cancelled. The
            // display list needs at least one child when this runs.
            LeanTween.delayedCall(0.3f, () =>
            {
                tutorialPointer2.gameObject.SetActive(true);
                tutorialPointer2.anchorMin = new Vector2(0.5f, 0.5f);
                tutorialPointer2.anchorMax = new Vector2(0.5f, 0.5f);
                tutorialPointer2.transform.position =
                    MS().heroMenu.deckBuilder.displayListTransform.GetChild(0).GetComponentInChildren<CardCanvas>().transform.position;
                LeanTween.moveX(tutorialPointer2.gameObject,
                    MS().heroMenu.deckBuilder.deckListTransform.position.x, 1.4f).setLoopCount(-1)
                    .setEaseInOutSine();
            });
            ShowMessage(
                MS().GetLocalizedString(
                    "Your new skills are already enabled on your hero as seen below. Put the last Minor Healing Potion into your deck on the right by double tapping or dragging it."));
        }
    }
    
    /// <summary>
    /// Any card placed in the deck completes ExplainSkillsAndDeck. The pointer is then anchored to
    /// the top-right corner, 36 units in on each axis, where the close button prompt directs the
    /// player.
    /// </summary>
    void OnCardPutInDeck(PlayerPutCardInDeckEvent gameEvent)
    {
        if (!TutorialEnabled())
        {
            return;
        }

        tutorialPointer.gameObject.SetActive(false);
        tutorialPointer2.gameObject.SetActive(false);
        LeanTween.cancel(tutorialPointer2.gameObject);

        if (!HasDigestedMessageType(TutorialMessageType.ExplainSkillsAndDeck))
        {
            DigestMessage(TutorialMessageType.ExplainSkillsAndDeck);
        }

        if (!HasDigestedMessageType(TutorialMessageType.GoToCampaign))
        {
            tutorialPointer.gameObject.SetActive(true);
            tutorialPointer.anchorMin = new Vector2(1f, 1f);
            tutorialPointer.anchorMax = new Vector2(1f, 1f);
            tutorialPointer.anchoredPosition = new Vector2(-36, -36);
            ShowMessage(
                MS().GetLocalizedString(
                    "Good. Now it's been placed in your deck on the right. Time to adventure! Click the close button at the top right and begin your first quest!"));
        }
    }

    /// <summary>
    /// Completes GoToCampaign, then points at the quest icon until the first battle begins.
    /// </summary>
    void OnCampaignMenuOpened(CampaignMenuOpenedEvent gameEvent)
    {
        if (!TutorialEnabled())
        {
            return;
        }

        tutorialPointer.gameObject.SetActive(false);
        tutorialPointer2.gameObject.SetActive(false);
        LeanTween.cancel(tutorialPointer2.gameObject);

        if (!HasDigestedMessageType(TutorialMessageType.GoToCampaign))
        {
            DigestMessage(TutorialMessageType.GoToCampaign);
        }

        if (!HasDigestedMessageType(TutorialMessageType.FirstQuest))
        {
            tutorialPointer.gameObject.SetActive(true);
            tutorialPointer.anchorMin = new Vector2(0.5f, 0.5f);
            tutorialPointer.anchorMax = new Vector2(0.5f, 0.5f);
            tutorialPointer.anchoredPosition = new Vector2(-115, -245);
            ShowMessage(
                MS().GetLocalizedString(
                    "Here is the main map, begin your first quest by tapping on the quest icon. Then tap on a quest entry to open up a quest item and start your first battle!"));
        }

        // Final campaign-map step. It requires LevelUp, so it appears only after a later level-up,
        // and it ends the whole tutorial by digesting TutorialComplete last.
        if (!HasDigestedMessageType(TutorialMessageType.SideQuest) &&
            HasDigestedMessageType(TutorialMessageType.LevelUp))
        {
            ShowMessage(
                MS().GetLocalizedString(
                    "Now you can continue to explore. You can tap to move around the map. Look out for side quests, stores and crafting spots. Enjoy the adventure!"));
            DigestMessage(TutorialMessageType.SideQuest);
            DigestMessage(TutorialMessageType.TutorialComplete);
        }
    }
    
    /// <summary>
    /// Moves the pointer to a new fixed spot while FirstQuest is pending. That step is digested
    /// only when player one's first turn begins.
    /// </summary>
    void OnQuestMenuOpened(QuestMenuOpenedEvent gameEvent)
    {
        if (!TutorialEnabled())
        {
            return;
        }

        tutorialPointer.gameObject.SetActive(false);
        tutorialPointer2.gameObject.SetActive(false);
        LeanTween.cancel(tutorialPointer2.gameObject);
        
        if (!HasDigestedMessageType(TutorialMessageType.FirstQuest))
        {
            tutorialPointer.gameObject.SetActive(true);
            tutorialPointer.anchorMin = new Vector2(0.5f, 0.5f);
            tutorialPointer.anchorMax = new Vector2(0.5f, 0.5f);
            tutorialPointer.anchoredPosition = new Vector2(100, 128);
        }
    }
    
    /// <summary>
    /// Same idea for the expanded quest entry, pointing at a different fixed offset from the
    /// centre.
    /// </summary>
    void OnQuestEntryExpanded(QuestEntryExpandedEvent gameEvent)
    {
        if (!TutorialEnabled())
        {
            return;
        }

        tutorialPointer.gameObject.SetActive(false);
        tutorialPointer2.gameObject.SetActive(false);
        LeanTween.cancel(tutorialPointer2.gameObject);
    
        if (!HasDigestedMessageType(TutorialMessageType.FirstQuest))
        {
            tutorialPointer.gameObject.SetActive(true);
            tutorialPointer.anchorMin = new Vector2(0.5f, 0.5f);
            tutorialPointer.anchorMax = new Vector2(0.5f, 0.5f);
            tutorialPointer.anchoredPosition = new Vector2(-100, 58);
        }
    }
    
    /// <summary>
    /// Not gated by TutorialEnabled and publishes directly, because ShowMessage would block this in
    /// Roguelike mode. The null check on playerCurrentPoint comes before reading col.
    /// </summary>
    void OnGameStarted(GameStartedEvent gameEvent)
    {
        if (GC().gameMode == GameMode.Roguelike)
        {
            // Fires only at column 0 with no seasons completed, which means at the start of a
            // fresh run.
            if (MS().rogueLikeMenu.rogueLikeMap.playerCurrentPoint != null && MS().rogueLikeMenu.rogueLikeMap.playerCurrentPoint.col == 0 && MS().rogueLikeMenu.rogueLikeMap.seasonsCompleted == 0)
            {
                GC().Bus.Publish(new NotificationShownEvent(MS().GetLocalizedString("The Gauntlet features a delayed zone. You may pay the cost of a card and put it there to be played on the following turn. Weapons auto equip from there on expiry.")));
            }
        }
    }

    /// <summary>
    /// Only player one's turns count. The ifs below are independent, so more than one hint can be
    /// published on the same turn.
    /// </summary>
    void OnBeginTurn(PlayerTurnReadyEvent gameEvent)
    {
        if (!TutorialEnabled())
        {
            return;
        }

        tutorialPointer.gameObject.SetActive(false);
        tutorialPointer2.gameObject.SetActive(false);
        LeanTween.cancel(tutorialPointer2.gameObject);

        if (gameEvent.player == GC().player1)
        {
            if (!HasDigestedMessageType(TutorialMessageType.FirstQuest))
            {
                DigestMessage(TutorialMessageType.FirstQuest);
            }

            if (!HasDigestedMessageType(TutorialMessageType.MasterAttack))
            {
                tutorialPointer2.gameObject.SetActive(true);
                tutorialPointer2.anchorMin = new Vector2(0.5f, 0.5f);
                tutorialPointer2.anchorMax = new Vector2(0.5f, 0.5f);
                tutorialPointer2.anchoredPosition = new Vector2(0, -60);
                // Tweens local y toward the negated anchored y, which is 60 here, looping forever
                // with sine easing until a handler cancels it.
                LeanTween.moveLocalY(tutorialPointer2.gameObject, -tutorialPointer2.anchoredPosition.y,
                    1.4f).setLoopCount(-1).setEaseInOutSine();
                ShowMessage(
                    MS().GetLocalizedString(
                        "The battle is on! To enlarge a card simply tap it and again to dismiss. Have Caleb attack by dragging from him to any enemy above."));
            }

            // The healing prompt follows the first End Turn and repeats each turn until a heal is
            // seen in OnHealed.
            if (HasDigestedMessageType(TutorialMessageType.AttackAndEndTurn) &&
                !HasDigestedMessageType(TutorialMessageType.Healing))
            {
                ShowMessage(
                    MS().GetLocalizedString(
                        "You are looking a bit weary, give yourself a boost of life by dragging the Minor Life Potion onto the battlefield."));
                tutorialPointer2.gameObject.SetActive(true);
                tutorialPointer2.anchorMin = new Vector2(0.5f, 0.5f);
                tutorialPointer2.anchorMax = new Vector2(0.5f, 0.5f);
                tutorialPointer2.anchoredPosition = new Vector2(280, -270);
                LeanTween.moveLocalY(tutorialPointer2.gameObject, 0f,
                    1.4f).setLoopCount(-1).setEaseInOutSine();
            }

            // One-time reminder after the Guard step. The Recuperate mention is added only if the
            // hero has at least one Warrior level.
            if (HasDigestedMessageType(TutorialMessageType.Guard) &&
                !HasDigestedMessageType(TutorialMessageType.HealReminder))
            {
                if (MS().heroMenu.GetLevelForClass(HeroClass.Warrior) > 0)
                {
                    ShowMessage(
                        MS().GetLocalizedString(
                            "Don't forget to heal yourself if your life points get low. You can also use your Recuperate skill by dragging it onto your hero."));
                }
                else
                {
                    ShowMessage(
                        MS().GetLocalizedString("Don't forget to heal yourself if your life points get low."));
                }

                DigestMessage(TutorialMessageType.HealReminder);
            }

            // Needs the previous post-battle step, an opponent with cards in play and a Guard
            // effect on the first of them. The Count check keeps the [0] index from running on an
            // empty list.
            if (HasDigestedMessageType(TutorialMessageType.ContinueToExplore) &&
                GC().player2.cardsInPlay.Count > 0 &&
                GC().player2.cardsInPlay[0].GetEffectsOfType<Guard>().Count > 0 &&
                !HasDigestedMessageType(TutorialMessageType.Guard))
            {
                ShowMessage(MS().GetLocalizedString("These Bandit summons have the Guard effect on them. They must be destroyed before you can attack the Hero they are guarding. This does not apply to spells or skills you may use."));
                DigestMessage(TutorialMessageType.Guard);
            }
        }
    }

    /// <summary>
    /// Reacts only to damage dealt by player one's cards, during player one's turn, once the first
    /// battle has started.
    /// </summary>
    private void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if (!TutorialEnabled())
        {
            return;
        }
        
        if (gameEvent.attackerCard.controllingPlayer == GC().player1)
        {
            tutorialPointer.gameObject.SetActive(false);
            tutorialPointer2.gameObject.SetActive(false);
            LeanTween.cancel(tutorialPointer2.gameObject);

            if (GC().GetCurrentPlayer() == GC().player1 &&
                gameEvent.attackerCard.controllingPlayer == GC().player1 &&
                HasDigestedMessageType(TutorialMessageType.FirstQuest))
            {
                // The first qualifying hit completes MasterAttack. A later hit, while
                // AttackAndEndTurn is pending, shows the End Turn prompt and points 100 units in
                // from the right edge.
                if (!HasDigestedMessageType(TutorialMessageType.MasterAttack))
                {
                    DigestMessage(TutorialMessageType.MasterAttack);
                }
                else if (!HasDigestedMessageType(TutorialMessageType.AttackAndEndTurn))
                {
                    ShowMessage(
                        MS().GetLocalizedString(
                            "Heros and summons can attack once per turn and summons cannot attack the turn they are cast. Now press End Turn."));
                    tutorialPointer.gameObject.SetActive(true);
                    tutorialPointer.anchorMin = new Vector2(1f, 0.5f);
                    tutorialPointer.anchorMax = new Vector2(1f, 0.5f);
                    tutorialPointer.anchoredPosition = new Vector2(-100, 0);
                }

                // Independent of the branch above, so on the very first hit MasterAttack is
                // digested and the counter-attack message is shown in the same call.
                if (!HasDigestedMessageType(TutorialMessageType.CounterAttacks))
                {
                    DigestMessage(TutorialMessageType.CounterAttacks);
                    ShowMessage(
                        MS().GetLocalizedString(
                            "When you're being attacked with a melee weapon you will automatically counter attack. But be careful, the same goes for your enemy."));
                }
            }
        }
    }

    /// <summary>
    /// Handles player one equipping a weapon. The weapon prompts depend on which earlier steps are
    /// done: the attack prompt needs EquipWeapon2, and the later weapon hints need Guard.
    /// </summary>
    void OnWeaponEquipped(WeaponEquippedEvent gameEvent)
    {
        if (!TutorialEnabled())
        {
            return;
        }

        tutorialPointer.gameObject.SetActive(false);
        tutorialPointer2.gameObject.SetActive(false);
        LeanTween.cancel(tutorialPointer2.gameObject);

        if (GC().GetCurrentPlayer() == GC().player1)
        {
            // The attack prompt appears only after the equip-weapon instruction and before the
            // first End Turn. It uses ease-out instead of ease-in-out.
            if (!HasDigestedMessageType(TutorialMessageType.AttackAndEndTurn) &&
                HasDigestedMessageType(TutorialMessageType.EquipWeapon2))
            {
                tutorialPointer2.gameObject.SetActive(true);
                tutorialPointer2.anchorMin = new Vector2(0.5f, 0.5f);
                tutorialPointer2.anchorMax = new Vector2(0.5f, 0.5f);
                tutorialPointer2.anchoredPosition = new Vector2(0, -200);
                LeanTween.moveLocalY(tutorialPointer2.gameObject, -tutorialPointer2.anchoredPosition.y,
                    1.4f).setLoopCount(-1).setEaseOutSine();
                ShowMessage(MS().GetLocalizedString(
                    "Now your hero can attack. Drag from your hero to attack an enemy."));
            }

            if (!HasDigestedMessageType(TutorialMessageType.WeaponEquipped2) &&
                HasDigestedMessageType(TutorialMessageType.Guard))
            {
                ShowMessage(MS().GetLocalizedString(
                    "Remember your weapon will break after the number of uses indicated on the card. You can replace it with another at any time."));
                DigestMessage(TutorialMessageType.WeaponEquipped2);
            }

            // Points at the weapon slot found by name in the game world. WeaponExplanation1 is not
            // digested here but in OnCardExpanded, once a weapon card is expanded.
            if (!HasDigestedMessageType(TutorialMessageType.WeaponExplanation1) &&
                HasDigestedMessageType(TutorialMessageType.Guard))
            {
                tutorialPointer.gameObject.SetActive(true);
                tutorialPointer.anchorMin = new Vector2(0.5f, 0.5f);
                tutorialPointer.anchorMax = new Vector2(0.5f, 0.5f);
                tutorialPointer.transform.position = CS().gameWorld.Find("PlayerWeaponPos1").position;

                ShowMessage(MS().GetLocalizedString("Now let's take a closer look at your equipped Weapon card. Tap to expand it."));
            }
        }
    }
    
    /// <summary>
    /// Passing the turn is what completes AttackAndEndTurn. That step in turn unlocks the healing
    /// prompt in OnBeginTurn.
    /// </summary>
    void OnPassTurn(PlayerPassTurnEvent gameEvent)
    {
        if (!TutorialEnabled())
        {
            return;
        }

        tutorialPointer.gameObject.SetActive(false);
        tutorialPointer2.gameObject.SetActive(false);
        LeanTween.cancel(tutorialPointer2.gameObject);

        if (gameEvent.player == GC().player1 && !HasDigestedMessageType(TutorialMessageType.AttackAndEndTurn))
        {
            DigestMessage(TutorialMessageType.AttackAndEndTurn);
            tutorialPointer.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Any heal during player one's turn completes Healing. Until FinishCombat is recorded the
    /// first-battle message is shown; after that, the else branch watches only for the card whose
    /// uniqueID is "Skill Recuperate".
    /// </summary>
    void OnHealed(CharacterHealedEvent gameEvent)
    {
        if (!TutorialEnabled())
        {
            return;
        }
        
        tutorialPointer.gameObject.SetActive(false);
        tutorialPointer2.gameObject.SetActive(false);
        LeanTween.cancel(tutorialPointer2.gameObject);

        if (GC().GetCurrentPlayer() == GC().player1)
        {
            if (!HasDigestedMessageType(TutorialMessageType.Healing))
            {
                DigestMessage(TutorialMessageType.Healing);
            }

            if (!HasDigestedMessageType(TutorialMessageType.FinishCombat))
            {
                ShowMessage(
                    MS().GetLocalizedString(
                        "That feels better! Your weapon ran out of uses and was discarded. Equip another one and finish that bandit off!"));
                tutorialPointer.gameObject.SetActive(false);
            }
            else if (!HasDigestedMessageType(TutorialMessageType.RecuperateSkillUsed) &&
                     gameEvent.sourceCard.uniqueID == "Skill Recuperate")
            {
                ShowMessage(MS().GetLocalizedString(
                    "You have used your Recuperate skill to heal. Active skills have a limited number of uses indicated on the card."));
                DigestMessage(TutorialMessageType.RecuperateSkillUsed);
            }
        }
    }

    /// <summary>
    /// One-time explanation, triggered the first time player one's card damages a hero's armor.
    /// </summary>
    void OnHeroArmorDamaged(HeroArmorDamagedEvent gameEvent)
    {
        if (!TutorialEnabled())
        {
            return;
        }
        
        if (gameEvent.attackerCard.controllingPlayer == GC().player1)
        {
            tutorialPointer.gameObject.SetActive(false);
            tutorialPointer2.gameObject.SetActive(false);
            LeanTween.cancel(tutorialPointer2.gameObject);

            if (!HasDigestedMessageType(TutorialMessageType.ArmorExplained))
            {
                ShowMessage(MS().GetLocalizedString(
                    "When a hero with armor points is damaged, the armor is reduced to 0 before any life points are deducted."));
                DigestMessage(TutorialMessageType.ArmorExplained);
            }
        }
    }

    /// <summary>
    /// Ending the first battle marks every first-combat step as done, so steps the player skipped
    /// during that fight are not offered later.
    /// </summary>
    void OnPostMatchSummary(PostMatchSummaryMenuOpenedEvent gameEvent)
    {
        if (!TutorialEnabled())
        {
            return;
        }

        tutorialPointer.gameObject.SetActive(false);
        tutorialPointer2.gameObject.SetActive(false);
        LeanTween.cancel(tutorialPointer2.gameObject);

        if (!HasDigestedMessageType(TutorialMessageType.FinishCombat))
        {
            DigestMessage(TutorialMessageType.FinishCombat);
            DigestMessage(TutorialMessageType.MasterAttack);
            DigestMessage(TutorialMessageType.Healing);
            DigestMessage(TutorialMessageType.AttackAndEndTurn);
            DigestMessage(TutorialMessageType.CounterAttacks);
        }

        // This message repeats on every summary until ContinueToExplore is digested after a
        // cutscene ends.
        if (!HasDigestedMessageType(TutorialMessageType.ContinueToExplore))
        {
            ShowMessage(MS().GetLocalizedString(
                "Each encounter rewards you with experience points, gold coins and often cards to loot! You can add the cards into your deck in the deck builder."));
        }
    }

    /// <summary>
    /// Only hides pointers, so none stay on screen over a cutscene.
    /// </summary>
    void OnCutSceneShown(CutSceneShownEvent gameEvent)
    {
        if (!TutorialEnabled())
        {
            return;
        }

        tutorialPointer.gameObject.SetActive(false);
        tutorialPointer2.gameObject.SetActive(false);
        LeanTween.cancel(tutorialPointer2.gameObject);
    }

    /// <summary>
    /// Post-battle steps run only after the first battle has finished.
    /// </summary>
    void OnCutSceneEnded(CutSceneEndedEvent gameEvent)
    {
        if (!TutorialEnabled())
        {
            return;
        }

        if (HasDigestedMessageType(TutorialMessageType.FinishCombat))
        {
            // Needs Guard done, LevelUp pending and an XP level above the recorded one. The
            // pointer reads HeroMenuButton's position after a 0.1 s delay.
            if (HasDigestedMessageType(TutorialMessageType.Guard) &&
                !HasDigestedMessageType(TutorialMessageType.LevelUp) &&
                MS().heroMenu.GetTotalLevelFromXP() > MS().heroMenu.GetRecordedHeroTotalLevel())
            {
                ShowMessage(
                    MS().GetLocalizedString(
                        "You have earned enough experience to gain a level! Choose your next class carefully in the hero menu at the top left."));

                LeanTween.delayedCall(0.1f, () =>
                {
                    tutorialPointer.gameObject.SetActive(true);
                    tutorialPointer.anchorMin = new Vector2(0.5f, 0.5f);
                    tutorialPointer.anchorMax = new Vector2(0.5f, 0.5f);
                    tutorialPointer.transform.position =
                        MS().campaignMenu.transform.Find("HeroMenuButton").position;
                });
            }

            if (!HasDigestedMessageType(TutorialMessageType.ContinueToExplore))
            {
                DigestMessage(TutorialMessageType.ContinueToExplore);
                ShowMessage(
                    MS().GetLocalizedString(
                        "Tough fight! After each battle all your cards are returned to your deck (even potions). Bring up the quest menu below to continue the adventure."));
            }
        }
    }

    /// <summary>
    /// Tapping an encounter clears both pointers without advancing any step.
    /// </summary>
    void OnEncounterEntryTapped(EncounterEntryTappedEvent gameEvent)
    {
        if (!TutorialEnabled())
        {
            return;
        }

        tutorialPointer.gameObject.SetActive(false);
        tutorialPointer2.gameObject.SetActive(false);
        LeanTween.cancel(tutorialPointer2.gameObject);
    }

    /// <summary>
    /// Game end only clears the pointers; post-battle steps are driven by OnPostMatchSummary and
    /// OnCutSceneEnded.
    /// </summary>
    void OnGameEnded(GameEndedEvent gameEvent)
    {
        if (!TutorialEnabled())
        {
            return;
        }

        tutorialPointer.gameObject.SetActive(false);
        tutorialPointer2.gameObject.SetActive(false);
        LeanTween.cancel(tutorialPointer2.gameObject);
    }

    /// <summary>
    /// Not gated, so pointers are always cleared. The loss hint is published directly, which means
    /// it appears in Campaign mode even after the tutorial is complete.
    /// </summary>
    private void OnGameExited(GameExitedEvent gameEvent)
    {
        tutorialPointer.gameObject.SetActive(false);
        tutorialPointer2.gameObject.SetActive(false);
        LeanTween.cancel(tutorialPointer2.gameObject);

        if (!gameEvent.p1win && GC().gameMode == GameMode.Campaign)
        {
            string hint = MS().GetLocalizedString("You are down but not out. Try tweaking your deck and go again. Hint: adding cards aren't necessarily better and taking cards out could be helpful.");

            GC().Bus.Publish(new NotificationShownEvent(hint));
        }
    }

    /// <summary>
    /// The gate here skips the campaign-mode check. In another mode the step is still digested and
    /// saved, but ShowMessage suppresses the text.
    /// </summary>
    void OnCardExpanded(CardExpandedEvent gameEvent)
    {
        if (SC().saveProgress == null || HasDigestedMessageType(TutorialMessageType.TutorialComplete))
        {
            return;
        }

        if (gameEvent.card is Weapon && !HasDigestedMessageType(TutorialMessageType.WeaponExplanation1) &&
            HasDigestedMessageType(TutorialMessageType.EquipWeapon2) &&
            HasDigestedMessageType(TutorialMessageType.Guard))
        {
            DigestMessage(TutorialMessageType.WeaponExplanation1);
            ShowMessage(MS().GetLocalizedString("The number on the top left indicates the amount of Mana that is needed to equip this Weapon. Your current Mana pool is shown in the blue crystal on the bottom right of the playing field. It replenishes every turn and one Mana is added to the pool."));
        }
    }

    /// <summary>
    /// Advances chained hints each time a notification is dismissed during play. The else-if chain
    /// allows only one step per dismissal.
    /// </summary>
    void OnNotificationHidden(NotificationHiddenEvent gameEvent)
    {
        if (SC().saveProgress == null || HasDigestedMessageType(TutorialMessageType.TutorialComplete))
        {
            return;
        }

        if (GC().GetGameState() == GameState.Playing)
        {
            // Dismissing the counter-attack message leads into the equip-weapon instruction, with
            // pointer2 bouncing near the bottom right.
            if (HasDigestedMessageType(TutorialMessageType.CounterAttacks) &&
                !HasDigestedMessageType(TutorialMessageType.EquipWeapon2))
            {
                DigestMessage(TutorialMessageType.EquipWeapon2);

                ShowMessage(MS().GetLocalizedString(
                    "Now play the Quarter staff weapon by dragging it onto the battlefield. It will appear next to your hero which means your hero has equipped that weapon."));
                tutorialPointer2.gameObject.SetActive(true);
                tutorialPointer2.anchorMin = new Vector2(0.5f, 0.5f);
                tutorialPointer2.anchorMax = new Vector2(0.5f, 0.5f);
                tutorialPointer2.anchoredPosition = new Vector2(300, -270);
                LeanTween.moveLocalY(tutorialPointer2.gameObject, 0f,
                    1.4f).setLoopCount(-1).setEaseInOutSine();
            }
            else if (HasDigestedMessageType(TutorialMessageType.WeaponExplanation1) &&
                     !HasDigestedMessageType(TutorialMessageType.WeaponExplanation2))
            {
                // Hides the pointer that OnWeaponEquipped placed on the weapon slot.
                tutorialPointer.gameObject.SetActive(false);
                DigestMessage(TutorialMessageType.WeaponExplanation2);
                ShowMessage(
                    MS().GetLocalizedString(
                        "The number on the left shows the Weapon's attack strength, this shows the damage that your hero will deal, while this Weapon is equipped."));
            }
            else if (HasDigestedMessageType(TutorialMessageType.WeaponExplanation2) &&
                     !HasDigestedMessageType(TutorialMessageType.WeaponExplanation3))
            {
                // Each dismissal moves on by one. This branch runs after explanation 2 has been
                // dismissed.
                DigestMessage(TutorialMessageType.WeaponExplanation3);
                ShowMessage(
                    MS().GetLocalizedString(
                        "The number on the right indicates the Weapon's uses remaining. Each time your hero attacks or counter attacks, the uses reduce by one."));
            }
            else if (HasDigestedMessageType(TutorialMessageType.WeaponExplanation2) &&
                     !HasDigestedMessageType(TutorialMessageType.WeaponExplanation4))
            {
                // Although it tests WeaponExplanation2, this branch is reached only once
                // explanation 3 is digested, because the branch above catches that case first.
                DigestMessage(TutorialMessageType.WeaponExplanation4);
                ShowMessage(
                    MS().GetLocalizedString(
                        "You have covered the basics of combat, now you'll need to beat those guards!"));
            }
        }
    }
}
