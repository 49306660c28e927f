/*
 * Shows a battle's details when the player reaches it on the campaign map, in one of two layouts:
 * a pre-match screen for a battle not yet completed and an aftermath screen for one that has been.
 * Start subscribes three handlers on the event bus: card clicks toggle an enlarged card view,
 * reaching an encounter fills the menu, and a cutscene ending drives what happens next. The two
 * mode flags link the cutscene methods to OnCutSceneEnded, which either starts the battle after
 * the pre-match scene or handles the end of the post-match scene. CompleteEncounter marks the
 * battle done, redraws the menu in aftermath mode, grants rewards and reports completion.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class EncounterMenu : BaseGameSystem
{
    public BattleDefinition battle;

    public Text titleText;
    public Text locationText;
    public Text battleNameText;
    public Text summaryText;
    public Text buttonText;

    public GameObject battleButton;
    public GameObject cancelButton;
    public GameObject replayButton;
    public GameObject continueButton;
    public GameObject rebattleButton;


    public Text recommendedHeroLevelText;

    /// <summary>
    /// Set by ShowEncounter and the cutscene methods; when true at cutscene end, the player's
    /// battle is started.
    /// </summary>
    bool showingPreMatch = false;
    bool showingPostMatch = false;


    //Enemy info
    public GameObject battleInfoPanel;
    public CardOnBoardCanvas enemyInfoHeroCardOnBoardCanvas;
    public CardOnBoardCanvas enemyInfoSkillCardOnBoardCanvas1;
    public CardOnBoardCanvas enemyInfoSkillCardOnBoardCanvas2;
    public CardOnBoardCanvas enemyInfoSkillCardOnBoardCanvas3;
    public GameObject enemyInfoSkillPlaceholder1;
    public GameObject enemyInfoSkillPlaceholder2;
    public GameObject enemyInfoSkillPlaceholder3;
    public CardCanvas enemyInfoNotableCardCardCanvas;
    public CardCanvas expandedCard;

    public Image encounterIcon;
    public GameObject recipeImage;

    void Start()
    {
        GC().Bus.Subscribe<PlayerClickedOnCardEvent>(OnCardClicked);
        GC().Bus.Subscribe<PlayerReachedEncounterEvent>(PlayerReachedEncounter);
        GC().Bus.Subscribe<CutSceneEndedEvent>(OnCutSceneEnded);
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }


    void OnCardClicked(PlayerClickedOnCardEvent gameEvent)
    {
        // The bus delivers clicks even while this menu is hidden, so they are ignored unless the
        // menu is active.
        if (gameObject.activeInHierarchy)
        {
            // Clicking the same card on the expanded canvas itself closes it; any other card, or
            // the same card clicked elsewhere, re-renders the enlarged view.
            if (expandedCard.gameObject.activeInHierarchy && expandedCard.cardRepresented == gameEvent.card && gameEvent.cardCanvas == expandedCard)
            {
                HideExpandedCard();
            }
            else
            {
                ShowExpandedCard(gameEvent.card);
            }
        }
    }

    public void ShowExpandedCard(Card card)
    {
        expandedCard.RenderMenuCard(card);
        expandedCard.gameObject.SetActive(true);
        // Scale is reset to zero and grown to four times size over 0.15 seconds; if a tween is
        // already running on the card, no second one is stacked.
        expandedCard.transform.localScale = Vector3.zero;
        if (!LeanTween.isTweening(expandedCard.gameObject))
        {
            LeanTween.scale(expandedCard.gameObject, Vector3.one * 4f, 0.15f).setEaseOutSine();
        }
    }

    public void HideExpandedCard()
    {
        // The tween is cancelled before hiding so a scale-up in progress stops with it.
        LeanTween.cancel(expandedCard.gameObject);
        expandedCard.gameObject.SetActive(false);
    }

    void PlayerReachedEncounter(PlayerReachedEncounterEvent gameEvent)
    {
        ShowEncounter(gameEvent.battle);
    }
    public void ShowEncounter(BattleDefinition bd)
    {
        // Outside test mode, an account that has not unlocked cannot open the gated battle; the
        // unlock menu is shown instead and this menu stays as it was.
        if (!GC().testMode && !MS().iAPUnlockMenu.unlocked && bd == MS().iAPUnlockMenu.lastBattleBeforeIAP)
        {
            MS().iAPUnlockMenu.ShowMenu();
            return;
        }

        gameObject.SetActive(true);
        // Starts fully transparent and fades to opaque over 0.7 seconds.
        gameObject.GetComponent<CanvasGroup>().alpha = 0;
        LeanTween.alphaCanvas(gameObject.GetComponent<CanvasGroup>(), 1, 0.7f);
        battle = bd;
        MapLocation location = MS().campaignMenu.worldMapControl.GetMapLocationByID(battle.locationID);

        if (!(MS().campaignMenu.questMenu.HasCompletedBattle(battle)))
        {
            showingPreMatch = true;
        }
        else
        {
            showingPreMatch = false;
        }

        // Both flags end up equal: true for an unplayed battle, false for a completed one. For an
        // unplayed battle, OnCutSceneEnded clears both in its pre-match branch before the
        // post-match check, so only the battle starts.
        showingPostMatch = showingPreMatch;

        locationText.text = location.GetName();
        battleNameText.text = battle.GetBattleName();


        if (showingPreMatch)
        {
            titleText.text = MS().GetLocalizedString("Encounter");
            summaryText.text = battle.GetPreMatchSummary();
            buttonText.text = MS().GetLocalizedString("Battle");
            battleButton.SetActive(true);
            cancelButton.SetActive(true);
            continueButton.SetActive(false);
            replayButton.SetActive(false);
            recommendedHeroLevelText.gameObject.SetActive(true);
            recommendedHeroLevelText.text = MS().GetLocalizedString("Recommended Hero Level") + ": " + bd.recommendedHeroLevel;
            recipeImage.SetActive(false);
            rebattleButton.SetActive(false);
        }
        else
        {
            titleText.text = MS().GetLocalizedString("Aftermath");
            summaryText.text = battle.GetPostMatchSummary();
            buttonText.text = MS().GetLocalizedString("Watch again");
            battleButton.SetActive(false);
            cancelButton.SetActive(false);
            // Replay depends on the cutscene on this battle object, while ShowPostMatchCutScene
            // checks the one on the loaded resource.
            if (battle.postMatchCutScenePrefab != null)
            {
                replayButton.SetActive(true);
            }
            else
            {
                replayButton.SetActive(false);
            }
            continueButton.SetActive(true);
            recommendedHeroLevelText.gameObject.SetActive(false);
            // The recipe icon appears only when the battle has at least one recipe, since
            // ReceipePressed reads the first entry.
            recipeImage.SetActive(battle.craftingRecipes.Count > 0);
            rebattleButton.SetActive(true);
        }
        battleInfoPanel.SetActive(false);
        enemyInfoHeroCardOnBoardCanvas.RenderMenuCard(bd.deck2.hero);
        // The notable card is the first starting card of deck2; with none, its canvas is hidden.
        if (bd.deck2.startingCards.Count > 0)
        {
            enemyInfoNotableCardCardCanvas.gameObject.SetActive(true);
            enemyInfoNotableCardCardCanvas.RenderMenuCard(bd.deck2.startingCards[0]);
        }
        else
        {
            enemyInfoNotableCardCardCanvas.gameObject.SetActive(false);
        }

        // All placeholders are shown first and each is hidden only where a skill fills its slot,
        // so with two skills slots one and two render and the third placeholder stays. Skills past
        // the third are not shown.
        enemyInfoSkillPlaceholder1.gameObject.SetActive(true);
        enemyInfoSkillPlaceholder2.gameObject.SetActive(true);
        enemyInfoSkillPlaceholder3.gameObject.SetActive(true);
        if (bd.skillsInPlay2.Count > 0)
        {
            enemyInfoSkillCardOnBoardCanvas1.RenderMenuCard(bd.skillsInPlay2[0]);
            enemyInfoSkillCardOnBoardCanvas1.gameObject.SetActive(true);
            enemyInfoSkillPlaceholder1.gameObject.SetActive(false);
        }
        else
        {
            enemyInfoSkillCardOnBoardCanvas1.gameObject.SetActive(false);
        }
        
        if (bd.skillsInPlay2.Count > 1)
        {
            enemyInfoSkillCardOnBoardCanvas2.RenderMenuCard(bd.skillsInPlay2[1]);
            enemyInfoSkillCardOnBoardCanvas2.gameObject.SetActive(true);
            enemyInfoSkillPlaceholder2.gameObject.SetActive(false);
        }
        else
        {
            enemyInfoSkillCardOnBoardCanvas2.gameObject.SetActive(false);
        }
        if (bd.skillsInPlay2.Count > 2)
        {
            enemyInfoSkillCardOnBoardCanvas3.RenderMenuCard(bd.skillsInPlay2[2]);
            enemyInfoSkillCardOnBoardCanvas3.gameObject.SetActive(true);
            enemyInfoSkillPlaceholder3.gameObject.SetActive(false);
        }
        else
        {
            enemyInfoSkillCardOnBoardCanvas3.gameObject.SetActive(false);
        }

        // Collapses any card left expanded from an earlier visit.
        HideExpandedCard();
        encounterIcon.sprite = battle.deck2.hero.GetSprite();
    }

    public void ShowLocationInfo()
    {
        GC().Bus.Publish(new MapLocationExpandedEvent(MS().campaignMenu.worldMapControl.GetMapLocationByID(battle.locationID)));
    }


    public void ShowCutScene()
    {
        if (showingPreMatch)
        {
            // The first prerequisite card the player does not own produces a notification and
            // stops here, so no cutscene plays.
            foreach(Card prereq in battle.prerequisiteCards)
            {
                if (!MS().heroMenu.deckBuilder.cardsOwned.Contains(prereq))
                {
                    GC().Bus.Publish(new NotificationShownEvent(MS().GetLocalizedString("You will require this card to proceed with this battle") + ": " + prereq.GetCardName()));
                    return;
                }
            }
            // With recommended level 5 and a recorded level of 3, a confirmation is shown and the
            // cutscene plays only through its callback; at level 5 or above it plays at once.
            if (battle.recommendedHeroLevel > MS().heroMenu.GetRecordedHeroTotalLevel())
            {
                GC().Bus.Publish(new ConfirmationShownEvent(MS().GetLocalizedString("This battle is recommended for hero level") + " " + battle.recommendedHeroLevel + ". " + MS().GetLocalizedString("You are currently level") + " " + MS().heroMenu.GetRecordedHeroTotalLevel() + ". " + MS().GetLocalizedString("Do you wish to continue?"), () => ShowPreMatchCutScene()));
            }
            else
            {
                ShowPreMatchCutScene();
            }
        }
        else
        {
            ShowPostMatchCutScene();
        }
    }
    public void ShowPreMatchCutScene()
    {
        // The cutscene is read from a BattleDefinition loaded from Resources at
        // "BattleCutscenes/<battle name> 1", not from the current battle object.
        BattleDefinition prefab = (Resources.Load("BattleCutscenes/" + battle.name + " 1") as GameObject).GetComponent<BattleDefinition>();
        MS().csc.ShowCutScene(prefab.preMatchCutScenePrefab.gameObject, battle.battleID + "BattleInCut");
        // These flags make OnCutSceneEnded start the battle when this scene finishes.
        showingPreMatch = true;
        showingPostMatch = false;
    }

    public void ShowPostMatchCutScene()
    {
        BattleDefinition prefab = (Resources.Load("BattleCutscenes/" + battle.name + " 1") as GameObject).GetComponent<BattleDefinition>();
        // With no post-match cutscene on the loaded prefab nothing plays and the flags are left
        // unchanged.
        if (prefab.postMatchCutScenePrefab != null)
        {
            MS().csc.ShowCutScene(prefab.postMatchCutScenePrefab.gameObject, battle.battleID + "BattleOutCut");
            showingPreMatch = false;
            showingPostMatch = true;
        }
    }

    void BeginBattle()
    {
        // The player's current deck and equipped skills are written onto the battle definition,
        // making deck1 the player's side; deck2 is what this menu shows as the enemy.
        battle.deck1 = MS().heroMenu.deckBuilder.GetHeroDeck();
        battle.skillsInPlay1 = MS().heroMenu.deckBuilder.skillsEquipped;

        MS().campaignMenu.battleType = BattleType.Normal;
        battle.StartBattle();
    }
    void OnCutSceneEnded(CutSceneEndedEvent gameEvent)
    {
        // Clearing both flags here means the post-match branch below cannot also run for the same
        // event.
        if (showingPreMatch)
        {
            showingPreMatch = false;
            showingPostMatch = false;
            BeginBattle();
        }
        if (showingPostMatch)
        {
            showingPreMatch = false;
            showingPostMatch = false;
            Debug.Log("post match cutscene ended");
            // The end-of-chapter notice is shown only after the battle the unlock menu marks as
            // the chapter's last.
            if (battle == MS().iAPUnlockMenu.lastBattleOfChapter)
            {
                GC().Bus.Publish(new NotificationShownEvent(MS().GetLocalizedString("This marks the end of the first chapter of Demontide. Be sure to join the discord chat to keep up to date on future chapters!")));
            }
            
        }
        
    }

    public void CompleteEncounter()
    {

        // Completion is recorded first so that ShowEncounter's completed-battle check picks the
        // aftermath layout.
        MS().campaignMenu.questMenu.CompleteBattle(battle);
        ShowEncounter(battle);
        MS().heroMenu.AddCards(battle.cardsRewarded, false);
        MS().heroMenu.AddGold(battle.goldRewarded);
        MS().heroMenu.AddXP(battle.xpRewarded);
        GC().Bus.Publish(new EncounterCompletedEvent(battle));
        // Spaces in the battle ID become underscores, so an ID of "Dark Woods" logs
        // "completed_battle_Dark_Woods".
        AC().LogEvent("completed_battle_" + battle.battleID.Replace(" ", "_"));
    }

    public void CloseAndContinueQuesting()
    {
        HideMenu();
    }

    public void ReBattlePressed()
    {
        // A rebattle goes straight to BeginBattle once confirmed, skipping cutscenes and the
        // prerequisite and level checks.
        GC().Bus.Publish(new ConfirmationShownEvent(MS().GetLocalizedString("The battle can be replayed without earning rewards. Do you wish to replay this battle?"), () => BeginBattle()));
    }

    public void ReceipePressed()
    {
        // Only the first recipe's output card is named, even when the battle lists several.
        GC().Bus.Publish(new NotificationShownEvent(MS().GetLocalizedString("You have found a secret recipe for") + " " + battle.craftingRecipes[0].cardOut.GetCardName() + "! " + MS().GetLocalizedString("It has been placed in your recipe book and can crafted at a crafting location.")));
    }
}
