/*
 * Lets the player replace a deck card or an equipped skill with one of its upgrades.
 * BeginUpgradeProcess shows the menu with no choices. ShowUpgradeChoicesForCard then lists up to
 * three upgrades of the given card, and a click on one choice highlights it and reveals the
 * confirm button. ConfirmChoice swaps the card in place, marks the current map point completed,
 * saves and opens the deck menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class RogueLikeUpgradeCardMenu : BaseGameSystem
{
    public Text selectionPrompt;
    public Card selectedCard;
    public CardCanvas cardChoice0,
        cardChoice1,
        cardChoice2;
    public Card cardBeingUpgraded;
    public GameObject confirmButton;

    private void Start()
    {
        GC().Bus.Subscribe<PlayerClickedOnCardEvent>(OnCardClicked);
    }

    public void BeginUpgradeProcess()
    {
        gameObject.SetActive(true);
        confirmButton.SetActive(false);
        cardChoice0.transform.parent.gameObject.SetActive(false);
        cardChoice1.transform.parent.gameObject.SetActive(false);
        cardChoice2.transform.parent.gameObject.SetActive(false);
        cardChoice2.sourceHighlightEffect.SetActive(false);
        cardChoice1.sourceHighlightEffect.SetActive(false);
        cardChoice0.sourceHighlightEffect.SetActive(false);

        // The card to improve arrives through ShowUpgradeChoicesForCard; this menu's click handler
        // accepts only its three choice canvases.
        selectionPrompt.text = "Choose a card or skill to improve";
    }

    void OnCardClicked(PlayerClickedOnCardEvent gameEvent)
    {
        if (!gameObject.activeInHierarchy)
            return;
        if (gameEvent.cardCanvas == null)
            return;
        if (gameEvent.cardCanvas == MS().rogueLikeMenu.rogueLikeDeckMenu.expandedCard)
            return;
        if (gameEvent.cardCanvas != cardChoice0 && gameEvent.cardCanvas != cardChoice1 && gameEvent.cardCanvas != cardChoice2)
            return;

        MakeCardSelection(gameEvent.card);
        MS().rogueLikeMenu.rogueLikeDeckMenu.ShowExpandedCard(gameEvent.card);
    }

    public void ShowUpgradeChoicesForCard(Card card)
    {
        // A card with no upgrades gets a notice and sends the player back to the first step.
        if(card.upgradeCards.Count == 0)
        {
            GC().Bus.Publish(new NotificationShownEvent(card.GetCardName() + " cannot be improved. Try another card."));
            BeginUpgradeProcess();
            return;
        }
        gameObject.SetActive(true);
        confirmButton.SetActive(false);
        cardChoice0.transform.parent.gameObject.SetActive(false);
        cardChoice1.transform.parent.gameObject.SetActive(false);
        cardChoice2.transform.parent.gameObject.SetActive(false);

        // ConfirmChoice needs this card to find the entry to replace.
        cardBeingUpgraded = card;
        // Slots fill by count: one upgrade shows only choice 0, two show choices 0 and 1, and
        // three or more show all three; upgrades past index 2 are never offered.
        if (card.upgradeCards.Count >= 3)
        {
            cardChoice2.RenderMenuCard(card.upgradeCards[2]);
            cardChoice2.transform.parent.gameObject.SetActive(true);
        }
        if (card.upgradeCards.Count >= 2)
        {
            cardChoice1.RenderMenuCard(card.upgradeCards[1]);
            cardChoice1.transform.parent.gameObject.SetActive(true);
        }
            
        cardChoice0.RenderMenuCard(card.upgradeCards[0]);
        cardChoice0.transform.parent.gameObject.SetActive(true);

        selectionPrompt.text = "Choose an improved card";
    }
    void MakeCardSelection(Card card)
    {
        cardChoice2.sourceHighlightEffect.SetActive(cardChoice2.cardRepresented == card);
        cardChoice1.sourceHighlightEffect.SetActive(cardChoice1.cardRepresented == card);
        cardChoice0.sourceHighlightEffect.SetActive(cardChoice0.cardRepresented == card);
        selectedCard = card;
        confirmButton.SetActive(true);
    }
    public void ConfirmChoice()
    {
        if (cardBeingUpgraded is Skill)
        {
            // A skill is replaced at its own index, so the order of equipped skills is kept.
            int index = MS().rogueLikeMenu.rogueLikeDeckMenu.skillsEquipped.IndexOf(cardBeingUpgraded);
            MS().rogueLikeMenu.rogueLikeDeckMenu.skillsEquipped.RemoveAt(index);
            MS().rogueLikeMenu.rogueLikeDeckMenu.skillsEquipped.Insert(index, selectedCard);
        }
        else
        {
            // The first matching deck card is removed and the upgrade is appended at the end of
            // the deck.
            MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck.RemoveAt(MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck.IndexOf(cardBeingUpgraded));
            MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck.Add(selectedCard);
        }
        // The map point is marked done before saving, so the completion is stored along with the
        // new card.
        MS().rogueLikeMenu.rogueLikeMap.playerCurrentPointCompleted = true;
        MS().rogueLikeMenu.rogueLikeDeckMenu.SaveRogueLikeProgress();
        MS().rogueLikeMenu.rogueLikeDeckMenu.ShowMenu();
        GC().Bus.Publish(new NotificationShownEvent(cardBeingUpgraded.GetCardName() + " was upgraded to " + selectedCard.GetCardName()));
        AC().LogEvent("gauntlet_upgraded_" + selectedCard.uniqueID);
    }
}
