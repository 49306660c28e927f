/*
 * Shows one card in the deck builder's list. RenderCard fills the image, name, cost and copy
 * count. A left-button press starts a drag through the deck builder. A click publishes a
 * single-click event, or a card-slot event when it comes within 0.7 seconds of the previous click.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CardSlotPanel : BaseGameSystem, IPointerDownHandler, IPointerClickHandler
{
    public Card cardRepresented;
    public Image cardImage;
    public Text cardName;
    public Text cardCost;
    public Text copiesInDeck;

    public GameObject highlightImage;

    float tapTimer;

    private void Update()
    {
        // Counts the double-click window down toward zero each frame.
        if (tapTimer > 0)
        {
            tapTimer -= Time.deltaTime;
        }
    }

    public void RenderCard(Card card, int copies)
    {
        cardRepresented = card;
        cardImage.sprite = card.GetSprite();
        cardName.text = card.GetCardName();
        // A mana cost of -1 hides the cost badge.
        cardCost.transform.parent.gameObject.SetActive(card.manaCost!= -1);
        cardCost.text = card.manaCost.ToString();
        copiesInDeck.text = "x" + copies.ToString();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Middle)
        {
            return;
        }

        if (eventData.button == PointerEventData.InputButton.Right)
        {
            //ignore rightCLick
            return;
        }

        MS().heroMenu.deckBuilder.DraggingCard(cardRepresented, null);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Middle)
        {
            return;
        }

        if (eventData.button == PointerEventData.InputButton.Right)
        {
            //ignore rightCLick
            return;
        }

        // The second click resets the timer, so a third quick click counts as a new first click.
        if (tapTimer > 0)
        {
            GC().Bus.Publish(new PlayerClickedCardSlotEvent(cardRepresented));
            tapTimer = 0;
        } else
        {
            tapTimer = 0.7f;

            GC().Bus.Publish(new PlayerClickedOnCardEvent(cardRepresented, null, null));
        }
    
    }
}
