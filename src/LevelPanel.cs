/*
 * Shows the cards a hero class gains at a given next level and enables levelling once enough XP
 * has been earned. RenderLevel picks the class's precon deck list from heroMenu and takes the
 * entry for that level. It rebuilds cardsPanel with one holder and one card canvas per card. It
 * also stores the class and level, so OnClick can start levelling that class.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelPanel : BaseGameSystem
{
    public Text levelText;
    public Text lifeText;

    public Transform cardsPanel;

    public HeroClass heroClass;
    public int level;

    public Button levelUpButton;

    public GameObject levelUpButtonHighlight;

    public void RenderLevel(HeroClass heroClass, int level)
    {
        int cardsGained = 0;
        this.level = level;
        this.heroClass = heroClass;
        List<PreconDeck> preconDecks = new List<PreconDeck>();
        // A class with no matching branch leaves preconDecks empty.
        if (heroClass == HeroClass.Warrior)
        {
            preconDecks = MS().heroMenu.warriorCardChoices;
        }
        if (heroClass == HeroClass.Mage)
        {
            preconDecks = MS().heroMenu.mageCardChoices;
        }

        if (heroClass == HeroClass.Priest)
        {
            preconDecks = MS().heroMenu.priestCardChoices;
        }

        if (heroClass == HeroClass.Rogue)
        {
            preconDecks = MS().heroMenu.rogueCardChoices;
        }

        if (heroClass == HeroClass.Necromancer)
        {
            preconDecks = MS().heroMenu.necromancerCardChoices;
        }

        if (heroClass == HeroClass.Monk)
        {
            preconDecks = MS().heroMenu.monkCardChoices;
        }

        if (heroClass == HeroClass.Ninja)
        {
            preconDecks = MS().heroMenu.ninjaCardChoices;
        }

        //Remove old children
        foreach (Transform child in cardsPanel)
        {
            // Destroy takes effect at the end of the frame, so cardsGained is counted separately
            // instead of being read from the panel's child count.
            Destroy(child.gameObject);
        }

        // Levels are 1-based: level 1 uses the first precon deck.
        PreconDeck preconDeck = preconDecks[level - 1];
        
        foreach (Card card in preconDeck.startingCards)
        {
            AddCardToPanel(card);
            cardsGained++;
        }

        foreach (Card card in preconDeck.choiceOfCards1)
        {
            AddCardToPanel(card);
            cardsGained++;
        }

        foreach (Card card in preconDeck.choiceOfCards2)
        {
            AddCardToPanel(card);
            cardsGained++;
        }

        // The width is 80 units per card (e.g. 6 cards give 480), and the panel is scrolled back
        // to its start.
        cardsPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(80 * cardsGained, cardsPanel.GetComponent<RectTransform>().sizeDelta.y);
        cardsPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);

        levelText.text = "Next Level " + level;
        lifeText.text = "Life +" + MS().heroMenu.GetHPForLevel(heroClass, level, true);

        // Enabled only when the level computed from XP exceeds the recorded level and this level
        // grants at least one card; the highlight mirrors that state.
        levelUpButton.interactable = MS().heroMenu.GetTotalLevelFromXP() > MS().heroMenu.GetRecordedHeroTotalLevel() && cardsGained > 0;
        levelUpButtonHighlight.SetActive(levelUpButton.interactable);
    }

    GameObject AddEmptyHolderToPanel()
    {
        GameObject cardHolder = new GameObject();

        cardHolder.AddComponent<RectTransform>();
        // Setting transform.parent keeps world transforms, so the scale is reset to one
        // afterwards.
        cardHolder.transform.parent = cardsPanel;
        cardHolder.transform.localScale = Vector3.one * 1;
        return cardHolder;
    }

    void AddCardToPanel(Card card)
    {
        GameObject cardHolder = AddEmptyHolderToPanel();

        GameObject cardCanvasObj = Instantiate(CS().cardCanvasPrefab, cardHolder.transform);

        // The instantiated card takes this panel's layer through heroMenu.SetLayersForAllChildren.
        MS().heroMenu.SetLayersForAllChildren(cardCanvasObj.transform, gameObject.layer);

        cardCanvasObj.transform.localPosition = Vector3.zero;

        cardCanvasObj.GetComponent<CardCanvas>().RenderMenuCard(card);
    }

    public void OnClick()
    {
        MS().heroMenu.BeginLevelling(heroClass);
    }
    
}
