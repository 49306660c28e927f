using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Arena draft: 27 non-skill cards plus 3 skills, offered three at a time. The run ends at the
/// third loss, and state is saved to PlayerPrefs after every change.
/// </summary>
public class ArenaMenu : BaseGameSystem
{
    public List<Card> cardsInDeck = new List<Card>();
    public List<Card> skillsEquipped = new List<Card>();
    public List<Card> cardChoices = new List<Card>();
    public List<Card> allNonSkillCards = new List<Card>();
    public List<Card> allSkillCards = new List<Card>();
    public List<string> instructions = new List<string>();

    public Text selectionPromptText;
    public Button confirmSelectionButton;
    public Transform selectionPanel;
    public Text progressText;
    public Button startMatchButton;

    public Transform skillListTransform;
    public Transform deckListTransform;
    public Text deckCardsText;
    public CardSlotPanel cardSlotPrefab;
    public CardOnBoardCanvas cardOnBoardCanvasPrefab;
    public GameObject skillPlaceHolderImagePrefab;

    public Card selectedCard;
    public CardCanvas cardChoice0;
    public CardCanvas cardChoice1;
    public CardCanvas cardChoice2;

    public CardCanvas expandedCard;

    public int wins;
    public int losses;
    public float balancer;

    public BattleDefinition battle;
    public PreconDeck myDeck;
    public PreconDeck allArenaCardsDeck;

    private void Start()
    {
        GC().Bus.Subscribe<PlayerClickedCardSlotEvent>(OnSlotClicked);
        GC().Bus.Subscribe<PlayerClickedOnCardEvent>(OnCardClicked);
    }

    public void ShowMenu()
    {
        gameObject.SetActive(true);

        // Already in Arena mode means we are back from a battle with the state in memory, so
        // nothing is reloaded.
        if (GC().gameMode == GameMode.Arena)
        {
            DrawCardsToChoose();
        }
        else
        {
            LoadArenaProgress();
            allNonSkillCards.Clear();
            allSkillCards.Clear();

            foreach (Card availableCard in allArenaCardsDeck.startingCards)
            {
                if (availableCard is Skill)
                {
                    allSkillCards.Add(availableCard);
                }
                else
                {
                    allNonSkillCards.Add(availableCard);
                }
            }

            // An empty or missing save loads as all zeros and empty lists, which starts a new run.
            if (wins == 0 && losses == 0 && cardsInDeck.Count == 0 && skillsEquipped.Count == 0)
            {
                StartNewArena();
            }
            else
            {
                DrawCardsToChoose();
                GC().Bus.Publish(new NotificationShownEvent(MS().GetLocalizedString("Your previous Arena progress has been resumed.")));
            }
        }
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }


    public void ResetArena()
    {
        GC().Bus.Publish(new ConfirmationShownEvent(MS().GetLocalizedString("All progress will be lost. Are you sure you want to continue?"), () =>
        {
            StartNewArena();
        }));
    }

    private void StartNewArena()
    {
        wins = 0;
        losses = 0;
        balancer = 0;
        // The player's avatar is random per run and saved as an index into avatarSprites.
        battle.deck1.hero.sprites[0] = MS().heroMenu.avatarSprites[UnityEngine.Random.Range(0, MS().heroMenu.avatarSprites.Count)];
        cardsInDeck.Clear();
        skillsEquipped.Clear();
        cardChoices.Clear();
        DrawCardsToChoose();
        ShowInstructions();
    }

    private void DrawSkillList()
    {
        foreach (Transform childTransform in skillListTransform)
        {
            GameObject.Destroy(childTransform.gameObject);
        }

        foreach (var skill in skillsEquipped)
        {
            GameObject newPanel = Instantiate(cardOnBoardCanvasPrefab.gameObject, skillListTransform);
            newPanel.GetComponent<CardOnBoardCanvas>().RenderMenuCard(skill);
            MS().heroMenu.SetLayersForAllChildren(newPanel.transform, gameObject.layer);
            newPanel.transform.localScale = Vector3.one * 1.4f;
        }

        // Fill the three skill slots with placeholders; none are added once three skills are
        // equipped.
        for (int i = 0; i < 3 - skillsEquipped.Count; i++)
        {
            Instantiate(skillPlaceHolderImagePrefab, skillListTransform);
        }
    }


    private void DrawDeckList()
    {
        foreach (Transform childTransform in deckListTransform)
        {
            GameObject.Destroy(childTransform.gameObject);
        }

        List<Card> listOfDistinctCards = new List<Card>();

        // OrderBy is a stable sort, so the result is by mana cost, then by name.
        foreach (var card in cardsInDeck.OrderBy(x => x.GetCardName()).OrderBy(x => x.manaCost).ToList())
        {
            // Contains compares card references, so each card shows once with its copy count.
            if (listOfDistinctCards.Contains(card) == false)
                listOfDistinctCards.Add(card);
        }

        foreach (var card in listOfDistinctCards)
        {
            GameObject newPanel = Instantiate(cardSlotPrefab.gameObject, deckListTransform);
            newPanel.GetComponent<CardSlotPanel>().RenderCard(card, MS().heroMenu.deckBuilder.GetCopiesOfCardInList(card, cardsInDeck));
        }

        // Height grows by 80 per card in the deck, counting copies, not distinct rows.
        deckListTransform.GetComponent<RectTransform>().sizeDelta = new Vector2(deckListTransform.GetComponent<RectTransform>().sizeDelta.x, cardsInDeck.Count * 80);

        // 27 is the full deck size also checked in DrawCardsToChoose and used in StartBattle.
        deckCardsText.text = cardsInDeck.Count.ToString() + " / 27";

    }

    public void ShowExpandedCard(Card card)
    {
        expandedCard.RenderMenuCard(card);
        expandedCard.gameObject.SetActive(true);
        expandedCard.transform.localScale = Vector3.zero;
        // The card grows from zero to 4x over 0.15s; a tween already running is left to finish.
        if (!LeanTween.isTweening(expandedCard.gameObject)) LeanTween.scale(expandedCard.gameObject, Vector3.one * 4f, 0.15f).setEaseOutSine();
    }
    public void HideExpandedCard()
    {
        // Cancel first so a running grow tween does not keep scaling the hidden card.
        LeanTween.cancel(expandedCard.gameObject);
        expandedCard.gameObject.SetActive(false);
    }

    private void OnSlotClicked(PlayerClickedCardSlotEvent gameEvent)
    {
        if (gameObject.activeInHierarchy)
            ShowExpandedCard(gameEvent.card);
    }


    private void OnCardClicked(PlayerClickedOnCardEvent gameEvent)
    {
        if (gameObject.activeInHierarchy)
        {
            if (gameEvent.cardCanvas != null)
            {
                // Clicking the enlarged card closes it; clicking any other canvas selects its card
                // and highlights only the matching choice.
                if (gameEvent.cardCanvas == expandedCard)
                {
                    HideExpandedCard();
                }
                else
                {
                    selectedCard = gameEvent.card;
                    cardChoice0.sourceHighlightEffect.SetActive(cardChoice0.cardRepresented == gameEvent.card);
                    cardChoice1.sourceHighlightEffect.SetActive(cardChoice1.cardRepresented == gameEvent.card);
                    cardChoice2.sourceHighlightEffect.SetActive(cardChoice2.cardRepresented == gameEvent.card);

                    ShowExpandedCard(gameEvent.card);
                }
            }
            else
            {
                // Clicks without a canvas only preview the card.
                ShowExpandedCard(gameEvent.card);
            }
        }
    }

    public void ConfirmSelection()
    {
        // The cleared choices make DrawCardsToChoose offer a fresh three.
        if (selectedCard is Skill)
            skillsEquipped.Add(selectedCard);
        else
            cardsInDeck.Add(selectedCard);

        cardChoices.Clear();
        DrawCardsToChoose();
    }

    private void DrawCardsToChoose()
    {
        HideExpandedCard();
        DrawDeckList();
        DrawSkillList();

        // Full deck: drafting is over, so show progress and the start button. At three losses the
        // start button stays hidden until the arena is reset.
        if (cardsInDeck.Count == 27)
        {
            selectionPromptText.gameObject.SetActive(false);
            confirmSelectionButton.gameObject.SetActive(false);
            selectionPanel.gameObject.SetActive(false);
            startMatchButton.gameObject.SetActive(true);
            progressText.gameObject.SetActive(true);
            progressText.text = $"{MS().GetLocalizedString("Battle Progress")}\n\n{MS().GetLocalizedString("Wins")}: {wins}\n\n{MS().GetLocalizedString("Loses")}: {losses}";
            if (losses == 3)
            {
                startMatchButton.gameObject.SetActive(false);
                GC().Bus.Publish(new NotificationShownEvent(MS().GetLocalizedString("You have suffered your third loss in the Champion's Arena. Restart to begin a new deck!")));
            }
            SaveArenaProgress();
            return;
        }

        selectionPromptText.gameObject.SetActive(true);
        confirmSelectionButton.gameObject.SetActive(true);
        selectionPanel.gameObject.SetActive(true);
        startMatchButton.gameObject.SetActive(false);
        progressText.gameObject.SetActive(false);

        // Exactly three choices means a resumed or unconfirmed offer, so it is kept instead of
        // rerolled.
        if (cardChoices.Count != 3)
        {
            cardChoices.Clear();
            for (int i = 0; i < 3; i++)
            {
                int numOfTests = 0;

                do
                {
                    // Totals 0, 10 and 20 offer skills and every other total offers cards, so 30
                    // picks give 3 skills and 27 cards.
                    if ((cardsInDeck.Count + skillsEquipped.Count) % 10 != 0)
                    {
                        Card newChoice = allNonSkillCards[UnityEngine.Random.Range(0, allNonSkillCards.Count)];
                        if (cardChoices.Contains(newChoice) == false)
                        {
                            cardChoices.Add(newChoice);
                            break;
                        }
                    }
                    else
                    {
                        Card newSkillChoice = allSkillCards[UnityEngine.Random.Range(0, allSkillCards.Count)];
                        // Skills already equipped are never offered again; cards may repeat across
                        // picks but not within one offer.
                        if (cardChoices.Contains(newSkillChoice) == false && skillsEquipped.Contains(newSkillChoice) == false)
                        {
                            cardChoices.Add(newSkillChoice);
                            break;
                        }
                    }

                    numOfTests++;
                } while (numOfTests <= 10000);
            }
        }

        cardChoice0.gameObject.SetActive(false);
        cardChoice1.gameObject.SetActive(false);
        cardChoice2.gameObject.SetActive(false);
        cardChoice0.sourceHighlightEffect.SetActive(false);
        cardChoice1.sourceHighlightEffect.SetActive(false);
        cardChoice2.sourceHighlightEffect.SetActive(false);

        cardChoice0.gameObject.SetActive(true);
        cardChoice0.RenderMenuCard(cardChoices[0]);
        cardChoice1.gameObject.SetActive(true);
        cardChoice1.RenderMenuCard(cardChoices[1]);
        cardChoice2.gameObject.SetActive(true);
        cardChoice2.RenderMenuCard(cardChoices[2]);

        // The first choice starts selected, so confirming without a click takes it.
        MakeCardSelection(cardChoices[0]);

        SaveArenaProgress();
    }

    private void MakeCardSelection(Card card)
    {
        cardChoice1.sourceHighlightEffect.SetActive(cardChoice1.cardRepresented == card);
        cardChoice2.sourceHighlightEffect.SetActive(cardChoice2.cardRepresented == card);
        cardChoice0.sourceHighlightEffect.SetActive(cardChoice0.cardRepresented == card);

        selectedCard = card;
    }

    public void StartBattle()
    {

        // ID counts games played, e.g. 2 wins and 1 loss gives "arena3"; it also names the
        // analytics event.
        battle.battleID = "arena" + (wins + losses);
        battle.deck1.hero.initialLife = 40;
        // Opponent life is 40 plus balancer rounded up, e.g. a balancer of 7.5 gives 48.
        battle.deck2.hero.initialLife = 40 + Mathf.CeilToInt(balancer);

        int numOfTests = 0;

        // Reroll until the opponent's avatar differs from the player's, within the attempt cap.
        do
        {
            battle.deck2.hero.sprites[0] = MS().heroMenu.avatarSprites[UnityEngine.Random.Range(0, MS().heroMenu.avatarSprites.Count)];
            if (battle.deck2.hero.sprites[0] != battle.deck1.hero.sprites[0]) 
                break;
            numOfTests++;
        } while (numOfTests <= 10000);

        battle.deck1.startingCards.Clear();
        battle.deck1.startingCards.AddRange(cardsInDeck);
        battle.skillsInPlay1.Clear();
        battle.skillsInPlay1.AddRange(skillsEquipped);
        List<Card> availableCards = new List<Card>();

        // The opponent's 27 cards are drawn independently, so duplicates are allowed.
        for (int i = 0; i < 27; i++)
        {
            int numOfTests2 = 0;

            do
            {
                Card newChoice = allNonSkillCards[UnityEngine.Random.Range(0, allNonSkillCards.Count)];
                if (newChoice is not Skill)
                {
                    availableCards.Add(newChoice);
                    break;
                }
                numOfTests2++;
            } while (numOfTests2 <= 10000);
        }

        List<Card> availableSkills = new List<Card>();

        // The opponent gets three distinct skills.
        for (int i = 0; i < 3; i++)
        {
            int numOfTests2 = 0;

            do
            {
                Card newSkillChoice = allSkillCards[UnityEngine.Random.Range(0, allSkillCards.Count)];
                if (newSkillChoice is Skill)
                {
                    if (!availableSkills.Contains(newSkillChoice))
                    {
                        availableSkills.Add(newSkillChoice);
                        break;
                    }
                }

                numOfTests2++;
            } while (numOfTests2 <= 10000);
        }


        battle.deck2.startingCards.Clear();
        battle.deck2.startingCards.AddRange(availableCards);
        battle.skillsInPlay2.Clear();
        battle.skillsInPlay2.AddRange(availableSkills);

        battle.boardInt = UnityEngine.Random.Range(0, CS().boardImages.Count);
        battle.player1GoesFirst = UnityEngine.Random.Range(0, 2) == 0;

        GC().gameMode = GameMode.Arena;

        HideMenu();
        battle.StartBattle();
        // A loss is recorded and saved before the result is known, so leaving mid-battle counts as
        // a loss; CompleteBattle takes it back on a win.
        losses++;
        SaveArenaProgress();
    }



    public void CompleteBattle(bool win, bool surrendered, int lifeDifference)
    {
        if (win)
        {
            wins++;
            losses--;

            // Half the life difference, clamped to 3..12, raises future opponents' life: 10 gives
            // 5, 2 gives 3, 30 gives 12.
            balancer += Mathf.Min(12,Mathf.Max(3, lifeDifference / 2f));
            SaveArenaProgress();
            GC().Bus.Publish(new NotificationShownEvent(MS().GetLocalizedString("Congratulations on your victory! You may begin your next Battle when ready.")));
            AC().LogEvent($"completed_battle_{battle.battleID.Replace(" ", "_")}");
        }

        // ShowMenu runs while the mode is still Arena, so it redraws from memory; only then is the
        // mode reset.
        ShowMenu();
        GC().gameMode = GameMode.Campaign;
    }

    public void QuitArena()
    {
        GC().Bus.Publish(new ConfirmationShownEvent(MS().GetLocalizedString("You are leaving the Champion's Arena. Any match progress will be saved. Are you sure you want to continue?"), () =>
        {
            // Progress is already saved, so reloading the scene only drops the in-memory state.
            LeanTween.cancelAll();
            Application.LoadLevel(Application.loadedLevel);
        }));
    }

    public void ShowInstructions()
    {
        // The first instructions entry is the fallback text, so the list needs at least one.
        GC().Bus.Publish(new NotificationShownEvent(MS().GetLocalizedString("ArenaInstructions", instructions[0])));
    }

    private void SaveArenaProgress()
    {
        ArenaSavedProgress progress = new ArenaSavedProgress();

        progress.losses = losses;
        progress.wins = wins;
        progress.balancer = balancer;

        foreach (var card in cardsInDeck)
        {
            progress.cardsInDeck.Add(card.uniqueID);
        }

        foreach (var card in skillsEquipped)
        {
            progress.skillsEquipped.Add(card.uniqueID);
        }

        foreach (var card in cardChoices)
        {
            progress.cardChoices.Add(card.uniqueID);
        }

        // Stored as a list index, so the order of avatarSprites must stay the same between
        // sessions.
        progress.heroSpriteInt = MS().heroMenu.avatarSprites.IndexOf(battle.deck1.hero.sprites[0]);
        PlayerPrefs.SetString("arenaSave", progress.SaveToString());
    }

    private void LoadArenaProgress()
    {
        ArenaSavedProgress progress;

        if (PlayerPrefs.GetString("arenaSave") != "")
            progress = ArenaSavedProgress.CreateFromJSONString(PlayerPrefs.GetString("arenaSave"));
        else
            progress = new ArenaSavedProgress();

        losses = progress.losses;
        wins = progress.wins;
        balancer = progress.balancer;
        cardsInDeck.Clear();
        foreach (var cardString in progress.cardsInDeck)
        {
            // Deck cards resolve through the hero menu lookup; the skills and choices below use
            // GetCardByID and skip IDs it cannot find.
            cardsInDeck.Add(MS().heroMenu.GetCardByID(cardString));
        }

        skillsEquipped.Clear();

        foreach (var cardString in progress.skillsEquipped)
        {
            Card newSkill = GetCardByID(cardString);
            if (newSkill != null)
            {
                skillsEquipped.Add(newSkill);
            }
        }

        cardChoices.Clear();

        foreach (var cardString in progress.cardChoices)
        {
            Card newCard = GetCardByID(cardString);
            if (newCard != null)
            {
                cardChoices.Add(newCard);
            }
        }

        battle.deck1.hero.sprites[0] = MS().heroMenu.avatarSprites[progress.heroSpriteInt];
    }

    /// <summary>
    /// Linear search of the arena pool by uniqueID; logs an error and returns null when nothing
    /// matches.
    /// </summary>
    private Card GetCardByID(string cardID)
    {
        foreach (Card card in allArenaCardsDeck.startingCards)
        {
            if (card.uniqueID == cardID)
            {
                return card;
            }
        }

        Debug.LogError("Cant find Card with ID: " + cardID);
        return null;
    }

}
