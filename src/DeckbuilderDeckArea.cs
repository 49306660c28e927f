/*
 * A drop area that reports pointer enter and exit to whichever menu is open, the deck builder
 * first and otherwise the crafting menu, using deckAreaInt as the area's ID. It highlights itself
 * only when that menu's ShouldHighlightArea allows it, and clears the highlight when the pointer
 * leaves or when a card-moved event arrives. A click on the area closes that menu's expanded card.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DeckbuilderDeckArea : BaseGameSystem, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    /// <summary>
    /// Area ID passed to DragEnterArea; the crafting menu treats 0 as inventory and 1 as bench.
    /// </summary>
    public int deckAreaInt;
    Color oldColor;
    public Image highlightImage;
    // Start is called before the first frame update
    void Start()
    {
        // The colour set in the editor is saved here so that Highlight can restore it after
        // StopHighlight has turned its alpha to 0.
        oldColor = highlightImage.color;
        StopHighlight();
        GC().Bus.Subscribe<CardMovedInDeckBuilderEvent>(OnCardMovedInDeckBuilder);
    }


    void Highlight()
    {
        highlightImage.color = oldColor;
    }


    public void StopHighlight()
    {
        highlightImage.color = new Color(oldColor.r, oldColor.g, oldColor.b, 0);
    }


    public void OnPointerEnter(PointerEventData eventData)
    {
        // The area is recorded before the highlight check, because ShouldHighlightArea reads the
        // area just entered.
        if (MS().heroMenu.deckBuilder.gameObject.activeInHierarchy)
        {
            MS().heroMenu.deckBuilder.DragEnterArea(deckAreaInt);
        }
        else if (MS().campaignMenu.craftingMenu.gameObject.activeInHierarchy)
        {
            MS().campaignMenu.craftingMenu.DragEnterArea(deckAreaInt);
        }
        if (MS().heroMenu.deckBuilder.gameObject.activeInHierarchy && MS().heroMenu.deckBuilder.ShouldHighlightArea())
            Highlight();
        else if (MS().campaignMenu.craftingMenu.gameObject.activeInHierarchy && MS().campaignMenu.craftingMenu.ShouldHighlightArea())
            Highlight();
        else
        {
            StopHighlight();
        }
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        if (MS().heroMenu.deckBuilder.gameObject.activeInHierarchy)
        {
            MS().heroMenu.deckBuilder.DragExitArea(deckAreaInt);
        }
        else if (MS().campaignMenu.craftingMenu.gameObject.activeInHierarchy)
        {
            MS().campaignMenu.craftingMenu.DragExitArea(deckAreaInt);
        }
        StopHighlight();
    }

    void OnCardMovedInDeckBuilder(CardMovedInDeckBuilderEvent gameEvent)
    {
        StopHighlight();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (MS().heroMenu.deckBuilder.gameObject.activeInHierarchy)
        {
            MS().heroMenu.HideExpandedCard();
        }
        else if (MS().campaignMenu.craftingMenu.gameObject.activeInHierarchy)
        {
            MS().campaignMenu.craftingMenu.HideExpandedCard();
        }
    }
}
